namespace GarriNix.StickGangWriter.Setup.Renesas
{
	/// <summary>
	/// IDコードリトライの有無を表す
	/// </summary>
	public enum IDRetryType
	{
		/// <summary> IDコードリトライなし(IDコード照合1回動作) </summary>
		RetryOff = 0,
		/// <summary> IDコードリトライあり(IDコード照合3回動作) </summary>
		RetryOn = 2,
	}
}

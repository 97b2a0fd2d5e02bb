using System.Collections.Generic;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// コールバック
	/// </summary>
	public delegate void CallBack(StickwriterResult result, List<byte[]> receiveData);


}

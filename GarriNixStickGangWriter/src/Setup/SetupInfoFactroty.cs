/*
 * Builds SetupInfo objects from raw parameter-file bytes plus settings data or a settings file
 * name. It reads a manufacturer code at byte 1 and, for Necel, a flow code at byte 48, then picks
 * matching parameter, settings and property-holder classes. The class is a lazily created
 * singleton. Each CreateInstance call overwrites the stored manufacturer, which the read-only
 * properties expose. In every branch the parameter object is built first because the settings
 * constructor takes it, and the property holder is filled from both before the SetupInfo is
 * returned.
 */
using System;
using System.Collections.Generic;

namespace GarriNix.StickGangWriter.Setup
{
	class SetupInfoFactroty:IDisposable
	{

		/// <summary>
		/// Created on the first read of Instance; the getter uses no locking.
		/// </summary>
		private static SetupInfoFactroty instance;

		private Setup.enumType.ManufactureType manufacture;

		/// <summary>
		/// Written only on the Necel path, so after a Renesas call it still holds the value from
		/// the last Necel call, or the enum default if there was none.
		/// </summary>
		private FlowType flowType;
		public Setup.enumType.ManufactureType ManufactureType
		{
			get { return manufacture; }
		}

		public FlowType FlowType
		{
			get { return flowType; }
		}
		public static SetupInfoFactroty Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = new SetupInfoFactroty();
				}
				return instance;
			}

		}


		
		/// <summary>
		/// Cleared by Dispose(true); nothing else in the class reads it.
		/// </summary>
		private bool notYetDisposed = true;
		private SetupInfoFactroty()
		{
			
		}
		/// <summary>
		/// Runs the public Dispose, which calls Dispose(true) and then GC.SuppressFinalize.
		/// </summary>
		~SetupInfoFactroty()
		{
			this.Dispose();
		}

		/// <summary>
		/// Returns true only when the settings byte at a manufacturer-dependent offset equals 1;
		/// any other value gives false. It throws ArgumentException when byte 1 is not a defined
		/// ManufactureType, so the offset is only chosen for known manufacturers.
		/// </summary>
		public static bool CheckSecure(byte[] parameterFile, byte[] settingFile)
		{
			// セキュリティフラグが正しく設定されているか
			if (!Enum.IsDefined(typeof(Setup.enumType.ManufactureType), parameterFile[1]))
			{
				throw new ArgumentException("parameterfile read error");
			}

			bool secure = false;
			int securePos = 0;
			Setup.enumType.ManufactureType manufacture = (Setup.enumType.ManufactureType)parameterFile[1];
			// Example: byte 1 equal to Necel makes the method read settingFile[15872]; every other
			// defined manufacturer reads settingFile[16224].
			if (manufacture == Setup.enumType.ManufactureType.Necel)
			{
				securePos = 15872;
			}
			else
			{
				securePos = 16224;	
			}

			if (settingFile[securePos] == 1)
			{
				secure = true;
			}
			return secure;
		}

		/// <summary>
		/// Builds the parameter, settings and property objects from in-memory settings bytes and
		/// records the manufacturer on the singleton.
		/// </summary>
		public SetupInfo CreateInstance(byte[] parameterFileData, byte[] settingFileData)
		{
			#region 新規導入コード
			// メーカー識別データが不正であれば終了
			if (!Enum.IsDefined(typeof(Setup.enumType.ManufactureType), parameterFileData[1]))
			{
			    throw new ArgumentException("parameterfile read error");
			}

			manufacture = (Setup.enumType.ManufactureType)parameterFileData[1];
			PropertyHolder prop = null;      // プロパティ保持クラス
			PRMFile prm = null;              // パラメータファイルクラス
			SETFile set = null;              // セッティングファイルクラス

			//２Ｍ系
			if (manufacture == Setup.enumType.ManufactureType.Necel)
			{
				// The cast is not range-checked, so any byte other than FlowE or FlowF falls
				// through to the plain NECEL branch.
				flowType = (FlowType)parameterFileData[48];

				if(flowType == FlowType.FlowE)
				{
					prm = new PRMFileNecelFlowE(parameterFileData);
					set = new SETFileNecelFlowE(prm as PRMFileNecelFlowE, settingFileData);
					prop = PropertyHolderNecelFlowE.Instance;
				}
				else if(flowType == FlowType.FlowF )
			    {
			        prm = new PRMFileNecelFlowF(parameterFileData);
			        set = new SETFileNecelFlowF(prm as PRMFileNecelFlowF, settingFileData);
			        prop = PropertyHolderNecelFlowF.Instance;
				}
				else
				{
				    // This class is built with no arguments, so AnalyzedData must run before the
				    // object is handed to SETFileNECEL.
				    prm = new PRMFileNECEL();
				    prm.AnalyzedData(parameterFileData);
				    set = new SETFileNECEL((PRMFileNECEL)prm, settingFileData);
				    prop = PropertyHolderNECEL.Instance;
				}

				// The holder is a shared singleton, so this call fills the same object that
				// earlier SetupInfo results returned for this flow.
				prop.SetPropertyData(prm, set);
			}

			// ルネサス
			else
			{
				// A defined manufacturer that is neither Necel, RenesasR8C nor RenesasGenericBoot
				// takes the final R32 branch.
				if (manufacture == Setup.enumType.ManufactureType.RenesasR8C)
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileStandardSerial(parameterFileData);
					set = new StickGangWriter.Setup.Renesas.SETFileStandardSerial(prm as StickGangWriter.Setup.Renesas.PRMFileStandardSerial, settingFileData);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderStandardSerial.Instance;
				}
				else if (manufacture == Setup.enumType.ManufactureType.RenesasGenericBoot)
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileGenericBoot(parameterFileData);
					set = new StickGangWriter.Setup.Renesas.SETFileGenericBoot(prm as StickGangWriter.Setup.Renesas.PRMFileGenericBoot, settingFileData);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderGenericBoot.Instance;
				}
				else
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileStandardSerialR32(parameterFileData);
					set = new StickGangWriter.Setup.Renesas.SETFileStandardSerialR32(prm as StickGangWriter.Setup.Renesas.PRMFileStandardSerialR32, settingFileData);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderStandardSerialR32.Instance;
				}

				prop.SetPropertyData(prm, set);
			}


			#endregion
			return new SetupInfo(set, prm, prop);

		}

		public SetupInfo CreateInstance(List<string> prameterFileNameList)
		{

			return new SetupInfo(null, null, null);
		}

		/// <summary>
		/// Uses the same manufacturer and flow selection as the byte-array overload, but each
		/// settings class is given the settings file name instead of its bytes.
		/// </summary>
		public SetupInfo CreateInstance(byte[] parameterFileData, string settingFileName)
		{
			#region 新規導入コード
			// メーカー識別データが不正であれば終了
			if (!Enum.IsDefined(typeof(Setup.enumType.ManufactureType), parameterFileData[1]))
			{
				throw new ArgumentException("parameterfile read error");
			}

			manufacture = (Setup.enumType.ManufactureType)parameterFileData[1];
			PropertyHolder prop = null;      // プロパティ保持クラス
			PRMFile prm = null;              // パラメータファイルクラス
			SETFile set = null;              // セッティングファイルクラス

			//２Ｍ系製品
			if (manufacture == Setup.enumType.ManufactureType.Necel)
			{
				flowType = (FlowType)parameterFileData[48];

				if(flowType == FlowType.FlowE)
				{
					//パラメータ
					prm = new PRMFileNecelFlowE(parameterFileData);
					//セティング
					set = new SETFileNecelFlowE(prm, settingFileName);
					//プロパティ作成
					prop = PropertyHolderNecelFlowE.Instance;
				}
				else if(flowType == FlowType.FlowF)
				{
					//パラメータ
					prm = new PRMFileNecelFlowF(parameterFileData);
					//セティング
					set = new SETFileNecelFlowF(prm, settingFileName);
					//プロパティ作成
					prop = PropertyHolderNecelFlowF.Instance;
				}
				else
				{
				    prm = new PRMFileNECEL();
				    prm.AnalyzedData(parameterFileData);
				    set =new SETFileNECEL(prm, settingFileName);
				    prop = PropertyHolderNECEL.Instance;
				}
				prop.SetPropertyData(prm, set);
			}
			// ルネサス
			else
			{
				if (manufacture == Setup.enumType.ManufactureType.RenesasR8C)
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileStandardSerial(parameterFileData);
					// The parameter object is passed to this constructor as PRMFileRenesas, not as
					// PRMFileStandardSerial as in the byte-array overload.
					set = new StickGangWriter.Setup.Renesas.SETFileStandardSerial(prm as StickGangWriter.Setup.Renesas.PRMFileRenesas, settingFileName);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderStandardSerial.Instance;
				}
				else if (manufacture == Setup.enumType.ManufactureType.RenesasGenericBoot)
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileGenericBoot(parameterFileData);
					set = new StickGangWriter.Setup.Renesas.SETFileGenericBoot(prm, settingFileName);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderGenericBoot.Instance;
				}
				else
				{
					prm = new StickGangWriter.Setup.Renesas.PRMFileStandardSerialR32(parameterFileData);
					set = new StickGangWriter.Setup.Renesas.SETFileStandardSerialR32(prm, settingFileName);
					prop = StickGangWriter.Setup.Renesas.PropertyHolderStandardSerialR32.Instance;
				}

				prop.SetPropertyData(prm, set);
			}


			return new SetupInfo(set, prm, prop);
			#endregion
		}

		/// <summary>
		/// Only clears the notYetDisposed flag, so repeated calls have no further effect.
		/// </summary>
		protected virtual void Dispose(bool dispose)
		{
			if (dispose)
			{
				if (notYetDisposed == true)
				{
					notYetDisposed = false;
				}
			}
		
		}


		#region IDisposable メンバ

		/// <summary>
		/// Calls Dispose(true) and then suppresses finalization, so the finalizer does not run
		/// Dispose a second time.
		/// </summary>
		public void Dispose()
		{
			// このインスタンスで使用されているすべてのリソースを
			// 解放します。
			Dispose(true);

			// ガベージ コレクションが Object.Finalize メソッドを
			// 呼び出さないようにします。
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}

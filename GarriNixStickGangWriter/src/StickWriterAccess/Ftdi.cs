/*
 * Wraps the ftd2xx native driver through P/Invoke so the program can talk to one USB device
 * through a single static handle. Open or OldOpen finds the device by a description string taken
 * from resources, keeps the returned handle and sets read and write timeouts. Write and Read then
 * use that handle, retrying I/O errors when Retry is set and throwing for other errors, and Close
 * releases the handle. checkDevise only probes whether a device can be opened, using its own
 * handle. ReadEEPROM and WriteEEPROM move the device EEPROM as 16-bit words split into bytes, and
 * WriteEEPROM stores a computed checksum in the last word. Open must come first, because every
 * other call uses the shared handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
	public class Ftdi
	{
		/// <summary>
		/// Counts every attempt, including the first: with Retry set, the third FT_IO_ERROR in a
		/// row throws, so Read or Write calls the driver at most three times.
		/// </summary>
		private static readonly int RETRY_MAX = 3;
		/// <summary>
		/// Used for both timeouts by the parameterless Open and OldOpen. SetTimeoutNum also always
		/// sets the write timeout back to this value.
		/// </summary>
		private const int DEFAULT_TIMEOUT = 100000;
		/// <summary>
		/// GetTimeoutNum returns this value when its flag is true, and DEFAULT_TIMEOUT when it is
		/// false.
		/// </summary>
		private const int FIRST_TIMEOUT = 2000;

		/// <summary>
		/// Zero means no device is open. Write, Read and Close test for it, while SetTimeoutNum and
		/// the EEPROM methods pass it to the driver as it is.
		/// </summary>
		private static uint handle = 0;
		/// <summary>
		/// Holds the description string passed to FT_OpenEx by the most recent Open or OldOpen.
		/// </summary>
		private static string deviceDescription;
		/// <summary>
		/// When false, the Read or Write loop ends after the first FT_IO_ERROR and returns that
		/// status instead of throwing.
		/// </summary>
		private static bool retryFlag = false;
		public static bool Retry
		{
			get
			{
				return retryFlag;
			}
			set
			{
				retryFlag = value;
			}
		}

		/// <summary>
		/// Tells FT_OpenEx how to read its string argument. Open, OldOpen and checkDevise all match
		/// by description.
		/// </summary>
		public enum FT_OpenEx_Flag : uint
		{
			FT_OPEN_BY_SERIAL_NUMBER = 0x00000001,
			FT_OPEN_BY_DESCRIPTION = 0x00000002,
			FT_OPEN_BY_LOCATION = 0x00000004
		};

		/// <summary>
		/// Each value equals the bit rate itself, so a cast to uint gives the number FT_SetBaudRate
		/// takes.
		/// </summary>
		public enum BaudRate : uint
		{
			FT_BAUD_300		= 300,
			FT_BAUD_600		= 600,
			FT_BAUD_1200	= 1200,
			FT_BAUD_2400	= 2400,
			FT_BAUD_4800	= 4800,
			FT_BAUD_9600	= 9600,
			FT_BAUD_14400	= 14400,
			FT_BAUD_19200	= 19200,
			FT_BAUD_38400	= 38400,
			FT_BAUD_57600	= 57600,
			FT_BAUD_115200	= 115200,
			FT_BAUD_230400	= 230400,
			FT_BAUD_460800	= 460800,
			FT_BAUD_921600	= 921600,
		};

		/// <summary>
		/// Native return codes are cast straight into this enum, so the members must keep this
		/// order, numbered one after another from FT_OK = 0.
		/// </summary>
		public enum FTStatus : uint
		{
			FT_OK = 0,
			FT_INVALID_HANDLE,
			FT_DEVICE_NOT_FOUND,
			FT_DEVICE_NOT_OPENED,
			FT_IO_ERROR,
			FT_INSUFFICIENT_RESOURCES,
			FT_INVALID_PARAMETER,
			FT_INVALID_BAUD_RATE,
			FT_DEVICE_NOT_OPENED_FOR_ERASE,
			FT_DEVICE_NOT_OPENED_FOR_WRITE,
			FT_FAILED_TO_WRITE_DEVICE,
			FT_EEPROM_READ_FAILED,
			FT_EEPROM_WRITE_FAILED,
			FT_EEPROM_ERASE_FAILED,
			FT_EEPROM_NOT_PRESENT,
			FT_EEPROM_NOT_PROGRAMMED,
			FT_INVALID_ARGS,
			FT_NOT_SUPPORTED,
			FT_OTHER_ERROR,
			FT_DEVICE_LIST_NOT_READY,
		};

		public enum StopBits : byte
		{
			FT_STOP_BITS_1			= 0,		/* 1 stopbit	*/
			FT_STOP_BITS_1_5		= 1,		/* 1.5 stopbit	*/
			FT_STOP_BITS_2			= 2			/* 2 stopbits	*/
		};

		public enum WordLengths : byte
		{
			FT_BITS_8				= 8,		/* 8bit data	*/
			FT_BITS_7				= 7,		/* 7bit data	*/
			FT_BITS_6				= 6,		/* 6bit data	*/
			FT_BITS_5				= 5			/* 5bit data	*/
		};

		public enum Parity : byte
		{
			FT_PARITY_NONE			= 0,		/* no parity	*/
			FT_PARITY_ODD			= 1,		/* odd parity	*/
			FT_PARITY_EVEN			= 2,		/* even parity	*/
			FT_PARITY_MARK			= 3,		/* mark parity	*/
			FT_PARITY_SPACE			= 4			/* space parity	*/
		};

		/// <summary>
		/// The flags sit in the upper byte of the 16-bit value that FT_SetFlowControl takes.
		/// </summary>
		public enum FlowControl : ushort
		{
			FT_FLOW_NONE			= 0x0000,	/* no flow control		*/
			FT_FLOW_RTS_CTS			= 0x0100,	/* RTS/CTS flow control	*/
			FT_FLOW_DTR_DSR			= 0x0200,	/* DTR/DSR flow control	*/
			FT_FLOW_XON_XOFF		= 0x0400,	/* Xon/Xoff flow control*/
		};

		public enum PurgeRxAndTxBuffer : ushort
		{
			FT_PURGE_RX				= 1,		/* Purge Rx buffer		*/
			FT_PURGE_TX				= 2,		/* Purge Tx buffer		*/
		}

		/// <summary>
		/// FT_LIST_MASK is the three flags above combined: 0x80000000 | 0x40000000 | 0x20000000 =
		/// 0xE0000000.
		/// </summary>
		public enum FT_ListDevices_Flag : uint
		{
			FT_LIST_NUMBER_ONLY		= 0x80000000,
			FT_LIST_BY_INDEX		= 0x40000000,
			FT_LIST_ALL				= 0x20000000,
			FT_LIST_MASK			= 0xE0000000
		};

		/// <summary>
		/// Each import returns the driver's raw UInt32 status, which the wrappers cast to FTStatus.
		/// Handles are the 32-bit values that FT_OpenEx writes back.
		/// </summary>
		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_Open(int deviceNumber, ref UInt32 pHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_OpenEx(string pArg1, Ftdi.FT_OpenEx_Flag Flags, ref UInt32 pHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_ListDevices(UInt32 pArg1, UInt32 pArg2, UInt32 Flags);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_Close(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_Read(UInt32 ftHandle, byte[] lpBuffer, UInt32 dwBytesToRead, out UInt32 lpBytesReturned);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_Write(uint ftHandle, byte[] lpBuffer, uint dwBytesToWrite, out uint lpBytesWritten);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetBaudRate(UInt32 ftHandle, UInt32 BaudRate);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetDivisor(UInt32 ftHandle, UInt16 Divisor);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetDataCharacteristics(UInt32 ftHandle, byte WordLength, byte StopBits, byte Parity);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetFlowControl(UInt32 ftHandle, UInt16 FlowControl, byte XonChar, byte XoffChar);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_ResetDevice(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetDtr(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_ClrDtr(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetRts(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_ClrRts(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_GetModemStatus(UInt32 ftHandle, ref UInt32 pModemStatus);
		
		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetChars(UInt32 ftHandle, byte EventChar, byte EventCharEnabled, byte ErrorChar, byte ErrorCharEnabled);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_Purge(UInt32 ftHandle, UInt32 Mask);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetTimeouts(uint ftHandle, uint ReadTimeout, uint WriteTimeout);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_GetQueueStatus(UInt32 ftHandle, ref UInt32 dwRxBytes);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetEventNotification(UInt32 ftHandle, UInt32 Mask, UInt32 Param);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_GetStatus(UInt32 ftHandle, ref UInt32 dwRxBytes, ref UInt32 dwTxBytes, ref UInt32 dwEventDWord);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetBreakOn(UInt32 ftHandle);
		
		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetBreakOff(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_SetWaitMask(UInt32 ftHandle, UInt32 Mask);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_WaitOnMask(UInt32 ftHandle, ref UInt32 Mask);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_GetEventStatus(UInt32 ftHandle, ref UInt32 dwEventDWord);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_ReadEE(UInt32 ftHandle, UInt32 dwWordOffset, ref UInt16 lpwValue);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_WriteEE(UInt32 ftHandle, UInt32 dwWordOffset, UInt16 wValue);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_EraseEE(UInt32 ftHandle);

		[DllImport("ftd2xx.dll")]
		private static extern UInt32 FT_GetDeviceInfo(UInt32 ftHandle, ref UInt32 lpftDevice, ref UInt32 lpdwID,
													  StringBuilder SerialNumber, StringBuilder Description, ref byte Dummy);

		//----------------------------------
		//	接続open
		//----------------------------------
		public static Ftdi.FTStatus Open(uint timeout)
		{
			Ftdi.FTStatus status;
			uint deviceType = 0;
			uint deviceId = 0;
			// Sized to 16 and 64 characters for the serial number and description that
			// FT_GetDeviceInfo fills in. Both buffers stay local to this call.
			StringBuilder SNumber = new StringBuilder(16);
			StringBuilder Description = new StringBuilder(64);
			byte Dummy = 0;

			deviceDescription = Properties.Resources.SOLDEVAN_DESCRIPTION;
			// The handle that FT_OpenEx writes goes into the static field, which every later call
			// uses. Timeouts are set only when the open succeeds.
			status = (FTStatus)FT_OpenEx(deviceDescription, FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION, ref handle);
			if (status == FTStatus.FT_OK)
			{
				// タイムアウトの設定
				FT_GetDeviceInfo(handle, ref deviceType, ref deviceId, SNumber, Description, ref Dummy);
				FT_SetTimeouts(handle, timeout, timeout);
			}

			return status;
		}
		public static Ftdi.FTStatus Open()
		{
			// Uses DEFAULT_TIMEOUT for both the read and the write timeout.
			return Open(DEFAULT_TIMEOUT);
		}
		public static Ftdi.FTStatus OldOpen(uint timeout)
		{
			Ftdi.FTStatus status;
			uint deviceType = 0;
			uint deviceId = 0;
			StringBuilder SNumber = new StringBuilder(16);
			StringBuilder Description = new StringBuilder(64);
			byte Dummy = 0;

			// Runs the same steps as Open and differs only in which resource description it
			// matches.
			deviceDescription = Properties.Resources.APPLY_DESCRIPTION;
			status = (FTStatus)FT_OpenEx(deviceDescription, FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION, ref handle);
			if (status == FTStatus.FT_OK)
			{
				// タイムアウトの設定
				FT_GetDeviceInfo(handle, ref deviceType, ref deviceId, SNumber, Description, ref Dummy);
				FT_SetTimeouts(handle, timeout, timeout);
			}

			return status;
		}
		public static Ftdi.FTStatus OldOpen()
		{
			return OldOpen(DEFAULT_TIMEOUT);
		}

		//----------------------------------
		//	接続close
		//----------------------------------
		public static Ftdi.FTStatus Close()
		{
			Ftdi.FTStatus status;

			// When nothing was opened, FT_INVALID_HANDLE is reported without calling the driver.
			if (handle != 0)
			{
				status = (FTStatus)FT_Close(handle);
			}
			else
			{
				status = FTStatus.FT_INVALID_HANDLE;
			}

			return status;
		}

		//----------------------------------
		//	接続確認
		//----------------------------------
		public static Ftdi.FTStatus OldCheck()
		{
			// Probes using the same description that OldOpen opens.
			return checkDevise(Properties.Resources.APPLY_DESCRIPTION);
		}
		public static Ftdi.FTStatus checkDevise(string chkDescription)
		{
			Ftdi.FTStatus status;
			// A local handle keeps the probe from touching the shared handle. The device is closed
			// again right after a successful open, so FT_OK only means it could be opened at that
			// moment.
			uint checkHandle = 0;

			status = (FTStatus)FT_OpenEx(chkDescription, FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION, ref checkHandle);
			if (status == FTStatus.FT_OK)
			{
				FT_Close(checkHandle);
			}
			return status;
		}

		//----------------------------------
		//	データ書き込み
		//----------------------------------
		public static Ftdi.FTStatus Write(byte[] buff)
		{
			int retryCount = 0;
			uint nrOfByteWritten;
			// When no device is open, this initial value is what the method returns, and the
			// driver is never called.
			Ftdi.FTStatus status = FTStatus.FT_INVALID_HANDLE;

			if (handle != 0)
			{
				do
				{
					status = (FTStatus)FT_Write(handle, buff, (uint)buff.Length, out nrOfByteWritten);
					// Trace with Retry true: the first and second FT_IO_ERROR raise retryCount to
					// 1 and 2 and the loop repeats; the third makes it 3 and throws. With Retry
					// false, the first error ends the loop and FT_IO_ERROR is returned.
					if (status == FTStatus.FT_IO_ERROR)
					{
						retryCount++;
						if (RETRY_MAX <= retryCount)
						{
							throw new System.IO.IOException("FTDI Write");
						}
					}
					else if (status != FTStatus.FT_OK)
					{
						// Any status other than FT_OK or FT_IO_ERROR throws at once, with no
						// retry.
						throw new System.IO.IOException("FTDI Write");
					}
				}while (status == FTStatus.FT_IO_ERROR && Retry);
			}

			return status;
		}

		//----------------------------------
		//	データ読込み
		//----------------------------------
		public static Ftdi.FTStatus Read(byte[] buff, uint numOfRead)
		{
			int retryCount = 0;
			uint numOfByteRead = 0;
			Ftdi.FTStatus status = FTStatus.FT_INVALID_HANDLE;

			// The count is limited to the buffer length, so the read never goes past the buffer.
			if (numOfRead > buff.Length)
			{
				numOfRead = (uint)buff.Length;
			}

			if (handle != 0)
			{
				do
				{
					status = (FTStatus)FT_Read(handle, buff, numOfRead, out numOfByteRead);
					// A read that returns FT_OK with fewer bytes than asked is reported as a
					// TimeoutException. For example, asking for 8 bytes and getting 5 throws.
					if (status == FTStatus.FT_OK)
					{
						if (numOfByteRead != numOfRead)
						{
							throw new TimeoutException();
						}
					}
					else if (status == FTStatus.FT_IO_ERROR)
					{
						// Follows the same retry rule as Write: at most three attempts when Retry
						// is set, and only one when it is not.
						retryCount++;
						if (RETRY_MAX <= retryCount)
						{
							throw new System.IO.IOException("FTDI Read");
						}
					}
					else
					{
						throw new System.IO.IOException("FTDI Read");
					}
				} while (status == FTStatus.FT_IO_ERROR && Retry);
			}

			return status;
		}

		public static void SetTimeoutNum(uint readTimeout)
		{
			// Only the read timeout takes the argument; the write timeout is set back to
			// DEFAULT_TIMEOUT.
			Ftdi.FTStatus status = (FTStatus)FT_SetTimeouts(handle, readTimeout, DEFAULT_TIMEOUT);

		}

		public static uint GetTimeoutNum(bool flg)
		{
			if (flg == false)
			{
				return DEFAULT_TIMEOUT;
			}
			else
			{
				return FIRST_TIMEOUT;
			}
		}

		//----------------------------------
		//	EEPROM読込み
		//----------------------------------
		public static Ftdi.FTStatus ReadEEPROM(out byte[] data)
		{
			ushort readData = 0;
			int dataSetPtr = 0;
			// 64 words become 128 bytes, with each word's low byte at the even index and its high
			// byte at the odd one, the layout WriteEEPROM reads back. The first failing word stops
			// the loop, leaves the remaining bytes zero and returns that status.
			data = new byte[128];
			Ftdi.FTStatus status = FTStatus.FT_OK;
			ushort checkSum = 0;

			for (uint addr = 0; addr < 64; addr++)
			{
				status = (FTStatus)FT_ReadEE(handle, addr, ref readData);
				if (status == FTStatus.FT_OK)
				{
					// チェックサムの計算
					checkSum -= readData;

					data[dataSetPtr] = (byte)(readData & 0x00ff);
					dataSetPtr++;
					data[dataSetPtr] = (byte)(readData >> 8);
					dataSetPtr++;
				}
				else
				{
					break;
				}
			}

			return status;
		}

		//----------------------------------
		//	EEPROM書込み
		//----------------------------------
		public static Ftdi.FTStatus WriteEEPROM(byte[] data)
		{
			// This seed starts the checksum. Each of the 63 words is XORed in and the result is
			// rotated left one bit within 16 bits. Example: a first word of 0x0000 leaves 0xAAAA,
			// which rotates to 0x5555.
			const ushort iniCheckSum = 0xAAAA;
			Ftdi.FTStatus status = FTStatus.FT_OK;
			ushort writeData = 0;
			ushort checkSum = iniCheckSum;

			// 0x00-0x3e
			for (uint addr = 0; addr < 63; addr++)
			{
				// Word addr is built from byte 2*addr (low) and byte 2*addr+1 (high), so data
				// needs at least 126 bytes. A shorter array throws IndexOutOfRangeException
				// partway through, after earlier words have already been written.
				writeData = (ushort)((data[addr * 2 + 1] << 8) + data[addr * 2]);
				status = (FTStatus)FT_WriteEE(handle, addr, writeData);
				if (status != FTStatus.FT_OK)
				{
					// On a failed write the loop stops and the checksum word is not written. Words
					// written before the failure stay as they are.
					break;
				}

				// チェックサムを求める
				checkSum ^= writeData;
				// The int shift can reach bit 16, which the ushort cast drops, while checksum >>
				// 15 brings the old top bit down to bit 0. Together they form a 16-bit rotate.
				checkSum = (ushort)((checkSum << 1) | (checkSum >> 15));
			}

			// 0x3Fにチェックサム

			if (status == FTStatus.FT_OK)
			{
				// Word 0x3F, the last one, takes the checksum over words 0x00 to 0x3E, so bytes
				// 126 and 127 of data are never written.
				status = (FTStatus)FT_WriteEE(handle, 0x3F, checkSum);
			}

			return status;
		}
	}
}

/*
 * Wraps the native ftd2xx driver as static methods that share one process-wide device handle. Open
 * fills that handle by opening the device whose description comes from application resources, then
 * sets the read and write timeouts. Write, Read and Close check the stored handle before calling
 * the driver, and the EEPROM methods use it without a check, so Open must succeed first. Driver
 * results are cast to FTStatus: Read turns every failure into an exception, and Write does so for
 * two statuses. The EEPROM methods move 64 16-bit words as 128 bytes, low byte first.
 */
using System;
using System.Runtime.InteropServices;    // using DllImport
using System.Text;                       // using StringBuilder

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>
    /// Access to USB to serial conversion IC.<br />
    /// USB-シリアル変換 IC へのアクセス
    /// </summary>
    public class Ftdi
    {
        /// <summary>
        /// Device handle.<br />
        /// デバイスハンドル
        /// </summary>
        private static uint handle = 0;

        /// <summary>
        /// The default timeout value for serial communications.<br />
        /// シリアル通信のデフォルトのタイムアウト値。
        /// </summary>
        private const int DEFAULT_TIMEOUT = 10000;

        /// <summary>
        /// Default product name.<br />
        /// デフォルト製品名
        /// </summary>
        private const string DEFAULT_DESCRIPTION = "Application StickWriter-01";
        /// <summary>
        /// Old product name.
        /// </summary>
        private static string deviceDescription;

        #region ftd2xx.dll 用関数
        /// <summary>
        /// Each declaration binds to the export of the same name in ftd2xx.dll and returns the
        /// driver status as a raw UInt32, which the methods below cast to FTStatus. Device handles
        /// cross the boundary as 32-bit values, matching the static handle field.
        /// </summary>
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_Open(Int32 deviceNumber, ref UInt32 pHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_OpenEx(String pArg1, FT_OpenEx_Flag Flags, ref UInt32 pHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_ListDevices(uint pArg1, uint pArg2, uint Flags);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_Close(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_Read(UInt32 ftHandle, Byte[] lpBuffer, UInt32 dwBytesToRead, out UInt32 lpBytesReturned);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_Write(UInt32 ftHandle, Byte[] lpBuffer, UInt32 dwBytesToWrite, out UInt32 lpBytesWritten);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetBaudRate(UInt32 ftHandle, UInt32 BaudRate);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetDivisor(UInt32 ftHandle, UInt16 Divisor);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetDataCharacteristics(UInt32 ftHandle, Byte WordLength, Byte StopBits, Byte Parity);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetFlowControl(UInt32 ftHandle, UInt16 FlowControl, Byte XonChar, Byte XoffChar);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_ResetDevice(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetDtr(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_ClrDtr(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetRts(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_ClrRts(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_GetModemStatus(UInt32 ftHandle, ref UInt32 pModemStatus);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetChars(UInt32 ftHandle, Byte EventChar, Byte EventCharEnabled, Byte ErrorChar, Byte ErrorCharEnabled);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_Purge(UInt32 ftHandle, UInt32 Mask);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetTimeouts(UInt32 ftHandle, UInt32 ReadTimeout, UInt32 WriteTimeout);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_GetQueueStatus(UInt32 ftHandle, ref UInt32 dwRxBytes);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetEventNotification(UInt32 ftHandle, UInt32 Mask, UInt32 Param);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_GetStatus(UInt32 ftHandle, ref UInt32 dwRxBytes, ref UInt32 dwTxBytes, ref UInt32 dwEventDWord);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetBreakOn(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetBreakOff(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_SetWaitMask(UInt32 ftHandle, UInt32 Mask);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_WaitOnMask(UInt32 ftHandle, ref UInt32 Mask);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_GetEventStatus(UInt32 ftHandle, ref UInt32 dwEventDWord);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_ReadEE(UInt32 ftHandle, UInt32 dwWordOffset, ref UInt16 lpwValue);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_WriteEE(UInt32 ftHandle, UInt32 dwWordOffset, UInt16 wValue);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_EraseEE(UInt32 ftHandle);
        [DllImport("ftd2xx.dll")] private static extern UInt32 FT_GetDeviceInfo(UInt32 ftHandle, ref UInt32 lpftDevice, ref UInt32 lpdwID, StringBuilder SerialNumber, StringBuilder Description, ref byte Dummy);
        #endregion

        /// <summary>
        /// The values follow the declaration order starting at zero, so FT_OK is 0. Callers
        /// elsewhere compare the result against FT_OK, and the driver returns 0 for success, so
        /// FT_OK must stay the first member; inserting or reordering members would change what
        /// counts as success.
        /// </summary>
        public enum FTStatus : uint { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR, FT_INSUFFICIENT_RESOURCES, FT_INVALID_PARAMETER, FT_INVALID_BAUD_RATE, FT_DEVICE_NOT_OPENED_FOR_ERASE, FT_DEVICE_NOT_OPENED_FOR_WRITE, FT_FAILED_TO_WRITE_DEVICE, FT_EEPROM_READ_FAILED, FT_EEPROM_WRITE_FAILED, FT_EEPROM_ERASE_FAILED, FT_EEPROM_NOT_PRESENT, FT_EEPROM_NOT_PROGRAMMED, FT_INVALID_ARGS, FT_NOT_SUPPORTED, FT_OTHER_ERROR, FT_DEVICE_LIST_NOT_READY };
        /// <summary>
        /// These are bit values passed to FT_OpenEx to say how its string argument is matched; Open
        /// uses FT_OPEN_BY_DESCRIPTION (2).
        /// </summary>
        public enum FT_OpenEx_Flag : uint { FT_OPEN_BY_SERIAL_NUMBER = 1, FT_OPEN_BY_DESCRIPTION = 2, FT_OPEN_BY_LOCATION = 4 };
        /// <summary>
        /// FT_LIST_MASK is the OR of the three high bits, 0x80000000 | 0x40000000 | 0x20000000 =
        /// 0xE0000000.
        /// </summary>
        public enum FT_ListDevices_Flag : uint { FT_LIST_NUMBER_ONLY = 0x80000000, FT_LIST_BY_INDEX = 0x40000000, FT_LIST_ALL = 0x20000000, FT_LIST_MASK = FT_LIST_NUMBER_ONLY | FT_LIST_BY_INDEX | FT_LIST_ALL };
        public enum BaudRate : uint { FT_BAUD_300 = 300, FT_BAUD_600 = 600, FT_BAUD_1200 = 1200, FT_BAUD_2400 = 2400, FT_BAUD_4800 = 4800, FT_BAUD_9600 = 9600, FT_BAUD_14400 = 14400, FT_BAUD_19200 = 19200, FT_BAUD_38400 = 38400, FT_BAUD_57600 = 57600, FT_BAUD_115200 = 115200, FT_BAUD_230400 = 230400, FT_BAUD_460800 = 460800, FT_BAUD_921600 = 921600 };
        public enum WordLengths : byte { FT_BITS_8 = 8, FT_BITS_7 = 7, FT_BITS_6 = 6, FT_BITS_5 = 5 };
        /// <summary>
        /// Values follow declaration order from zero, so FT_STOP_BITS_1 is 0 and FT_STOP_BITS_2 is
        /// 2; reordering would change what reaches the driver.
        /// </summary>
        public enum StopBits : byte { FT_STOP_BITS_1, FT_STOP_BITS_1_5, FT_STOP_BITS_2 };
        public enum Parity : byte { FT_PARITY_NONE, FT_PARITY_ODD, FT_PARITY_EVEN, FT_PARITY_MARK, FT_PARITY_SPACE };
        /// <summary>
        /// The flow-control modes occupy separate bits of the high byte, with 0 meaning none.
        /// </summary>
        public enum FlowControl : ushort { FT_FLOW_NONE = 0, FT_FLOW_RTS_CTS = 0x0100, FT_FLOW_DTR_DSR = 0x0200, FT_FLOW_XON_XOFF = 0x0400 };
        public enum PurgeRxAndTxBuffer : ushort { FT_PURGE_RX = 1, FT_PURGE_TX = 2 };

        /// <summary>
        /// Initialize the FTDI device.<br />
        /// FTDIデバイスを初期化します。
        /// </summary>
        /// <param name="timeout">Timeout value during serial communication [ms].<br />
        /// シリアル通信中のタイムアウト値 [ms]。</param>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus Open(uint timeout)
        {
            FTStatus state;
            // Device type.
            uint deviceType = 0;
            // Device ID.
            uint deviceId = 0;
            // Serial No.
            StringBuilder serialNo = new StringBuilder(16);
            // Product Name.
            StringBuilder description = new StringBuilder(64);
            // Dummy.
            byte dummy = 0;
            // The description is read from resources on every call and is the exact string
            // FT_OpenEx matches against the connected devices.
            deviceDescription = Soldevan.SW_VerUp_APL.Properties.Resources.OLD_DESCRIPTION;

            // The handle field is passed by reference, so on success the driver writes the opened
            // handle into the shared static field used by every other method.
            state = (FTStatus)FT_OpenEx(deviceDescription, FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION, ref handle);
            if (state == FTStatus.FT_OK)
            {
                // Type, ID, serial number and description are read into locals and then dropped,
                // and the call's status is ignored, so Open's result reflects only FT_OpenEx.
                FT_GetDeviceInfo(handle, ref deviceType, ref deviceId, serialNo, description, ref dummy);
                // The same value is used for both read and write timeouts; through Open() that is
                // 10000 ms each. This status is also not checked.
                FT_SetTimeouts(handle, timeout, timeout);
            }
            return state;
        }

        /// <summary>
        /// Initialize the FTDI device.<br />
        /// FTDIデバイスを初期化します。
        /// </summary>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus Open() {
            // Uses DEFAULT_TIMEOUT, giving 10000 ms for both reads and writes.
            return Open(DEFAULT_TIMEOUT);
        }

        /// <summary>
        /// Terminate FTDI device.<br />
        /// FTDI デバイスを終了します。
        /// </summary>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus Close() {
            FTStatus state;
            // A zero handle is taken to mean no device was opened; FT_INVALID_HANDLE is then
            // returned without calling the driver.
            if (handle != 0) {
                state = (FTStatus)FT_Close(handle);
            } else {
                state = FTStatus.FT_INVALID_HANDLE;
            }
            return state;
        }

        /// <summary>
        /// Write FTDI device.<br />
        /// FTDI デバイスへ書込みます。
        /// </summary>
        /// <param name="buff">Buff.<br />
        /// バッファー</param>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus Write(byte[] buff)
        {
            FTStatus state;

            if (handle != 0) {
                uint num;
                // The whole buffer is requested. The count actually written lands in num and is
                // not compared with the length, so only the status decides the result.
                state = (FTStatus)FT_Write(handle, buff, (UInt32)buff.Length, out num);
            } else {
                state = FTStatus.FT_INVALID_HANDLE;
            }

            // Only these two statuses become an IOException. Every other status is returned to the
            // caller, including FT_INVALID_HANDLE when nothing was opened.
            if (state == FTStatus.FT_DEVICE_NOT_FOUND || state == FTStatus.FT_DEVICE_NOT_OPENED) {
                throw new System.IO.IOException("FTDI Write");
            }

            return state;
        }

        /// <summary>
        /// Read FTDI device.<br />
        /// FTDI デバイスへ読み込みします。
        /// </summary>
        /// <param name="buff">Buff.<br />
        /// バッファー</param>
        /// <param name="numOfRead">Number of requested read.<br />
        /// 読み込み要求数</param>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus Read(byte[] buff, uint numOfRead) {
            FTStatus state;

            // The request is limited to the buffer length, so the read never goes past the buffer.
            // For example, a 30-byte buffer with a request of 40 reads 30 bytes.
            if (numOfRead > buff.Length) numOfRead = (uint)buff.Length;

            if (handle != 0) {
                uint num;
                // The driver waits up to the read timeout set in Open for numOfRead bytes. num
                // reports how many actually arrived.
                state = (FTStatus)FT_Read(handle, buff, numOfRead, out num);

                if (state == FTStatus.FT_OK) {
                    // A successful call that returns fewer bytes than requested is treated as a
                    // timeout. For example, if 12 of 30 bytes arrive before the timeout, this
                    // throws TimeoutException.
                    if (num != numOfRead) {
                        throw new System.TimeoutException();
                    }
                } else {
                    // Any non-OK status throws, so when a handle is present FT_OK is the only
                    // status this method returns.
                    throw new System.IO.IOException("FTDI Read");
                }
            }
            else {
                // With no handle, the method returns FT_INVALID_HANDLE without throwing and leaves
                // the buffer untouched.
                state = FTStatus.FT_INVALID_HANDLE;
            }
            
            return state;
        }

        /// <summary>
        /// Read FTDI EEPROM.<br />
        /// FTDI のEEPROM 情報を読み込みます。
        /// </summary>
        /// <param name="data">Read data.<br />
        /// 読み込んだ値が出力される</param>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus ReadEEPROM(out byte[] data) {
            UInt16 value = 0;
            Int32 byteIndex = 0;
            // The array is always allocated at 128 bytes, the 64 words read below times two.
            data = new byte[128];
            FTStatus state = FTStatus.FT_OK;
            UInt16 checksum = 0;

            // The loop stops at the first failed word. Bytes not yet filled stay zero, and the
            // failing status is returned.
            for (uint wordOffset = 0; wordOffset < 64; wordOffset++) {
                state = (FTStatus)FT_ReadEE(handle, wordOffset, ref value);
                if (state != FTStatus.FT_OK) break;
                checksum -= value;
                // Each word is stored low byte first. For example, 0x1234 becomes data[n] = 0x34
                // and data[n+1] = 0x12, the layout WriteEEPROM expects.
                data[byteIndex++] = (byte)(value & 0xFF);
                data[byteIndex++] = (byte)(value >> 8);
            }

            return state;
        }

        /// <summary>
        /// Write FTDI EEPROM.<br />
        /// FTDI のEEPROM へ情報を書き込みます。
        /// </summary>
        /// <param name="data">Write data.<br />
        /// 書き込む値</param>
        /// <returns>Status code.<br />
        /// ステータスコードです。</returns>
        public static FTStatus WriteEEPROM(byte[] data)
        {
            FTStatus state = FTStatus.FT_OK;
            UInt16 wordValue = 0;
            UInt16 checksum = 0xAAAA;

            // Words 0 to 62 come from data bytes 0 to 125, so data must hold at least 126 bytes or
            // the indexing throws. Bytes 126 and 127 are not read, because word 63 receives the
            // computed checksum instead.
            for (uint wordOffset = 0; wordOffset < 63; wordOffset++) {
                // Rebuilds each word from two bytes, low byte first, the inverse of ReadEEPROM.
                // For example, bytes 0x34 and 0x12 give 0x1234.
                wordValue = (UInt16)((data[wordOffset * 2 + 1] << 8) + data[wordOffset * 2]);
                state = (FTStatus)FT_WriteEE(handle, wordOffset, wordValue);
                // A failed write ends the loop, and the checksum write below is then skipped.
                // Words already written stay in the EEPROM.
                if (state != FTStatus.FT_OK) break;
                // The checksum starts at 0xAAAA. Each word is XORed into it, and the result is
                // rotated left one bit within 16 bits. For a first word of 0x0000, 0xAAAA stays
                // 0xAAAA after the XOR. The shift gives 0x15554, OR the top bit 1 gives 0x15555,
                // and the cast to UInt16 leaves 0x5555.
                checksum = (UInt16)(wordValue ^ checksum);
                checksum = (UInt16)((checksum << 1) | (checksum >> 15));
            }

            // write checksum
            if (state == FTStatus.FT_OK) state = (FTStatus)FT_WriteEE(handle, 63, checksum);

            // Returns the status of the last write attempted: the checksum write on success, or
            // the first failing word write.
            return state;
        }
	}
}

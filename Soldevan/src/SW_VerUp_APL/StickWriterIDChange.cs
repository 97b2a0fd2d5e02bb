/*
 * Reads the device EEPROM, rewrites its IDs and two of its strings, and writes it back; it can
 * also read the current IDs and tell whether they equal the FTDI resource values. IDChange parses
 * the image with FT_DEVICE_INFO_NODE and sets the new values. GetEEPROMData then patches that same
 * array in place, and the array is written back, with retries on both the read and the write.
 * Progress and errors go to the form's message handler.
 */
using System;
using System.Windows.Forms;
using Soldevan.SW_VerUp_APL.Messaging;
using Soldevan.SW_VerUp_APL.Properties;
using Soldevan.SW_VerUp_APL.StickWriterAccess;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// UVC識別ＩＤを変更するためのクラス
    /// </summary>
    class StickWriterIDChange
    {

        /// <summary>
        /// メッセージ通知で使用
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public StickWriterIDChange()
        {
            //UI通知用に
            messageChangeEvent += new ProgressMessageChanged(SW_VerUpForm.Instance.ProgressMessageChangeHandler);
        }

        /// <summary>
        /// UVC識別ＩＤ変更メソッド
        /// </summary>
        /// <returns>成功：true</returns>
        public bool IDChange()
        {
            this.messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgStart, EventArgs.Empty);

            /*スティックライターのEEPROM情報取得*/
            byte[] eepromdata;
            EepromAccess eepromaccess = new EepromAccess();
            int retrycount = 0;
            // Makes up to four reads. After each of the first three failures it waits one second,
            // and a fourth failure reports a read error and returns false.
            for(;;)
            {
                eepromdata = eepromaccess.e2pInfoRead();
                if (null != eepromdata)
                {
                    break;
                }
                else
                {
                    retrycount++;
                    if (3 < retrycount)
                    {
                        this.messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgError + "[ReadError]", EventArgs.Empty);
                        return false;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }


            bool flag = false;
            FT_DEVICE_INFO_NODE devicenode = new FT_DEVICE_INFO_NODE(eepromdata);

            /*スティックライター識別情報*/
            devicenode.EEVId = Convert.ToUInt16(Resources.FTDI_VID);
            devicenode.EEPId = Convert.ToUInt16(Resources.FTDI_PID);

            devicenode.EEManufacturer = Resources.NEW_MANUFACTURE;
            devicenode.EEDescription = Resources.NEW_DESCRIPTION;

            //スティックライターのEEPROMに書き込むバイトデータを取得
            devicenode.GetEEPROMData();

            /*スティックライターにバイトデータ書き込み*/
            for (int i = 0; i < 3; i++)
            {
                // The array written here is the one GetEEPROMData has already patched, because the
                // constructor stored this same array as the shared EEPROM image; that is why the
                // return value above is not needed.
                flag = eepromaccess.e2pInfoWrite(eepromdata);
                if (true == flag)
                {
                    this.messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgEnd, EventArgs.Empty);
                    break;
                }
                else
                {
                    // Makes up to three write attempts with no delay between them. The error
                    // message is sent only after the third failure, and flag then holds false.
                    if (2 <= i)
                    {
                        this.messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgError + "[WriteError]", EventArgs.Empty);
                        break;
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// スティックライターのID情報を読み取るメソッド
        /// </summary>
        /// <param name="pid_out">スティックライターのPIDを返す変数</param>
        /// <param name="vid_out">スティックライターのVIDを返す変数</param>
        /// <returns></returns>
        public bool IDRead(ref ushort pid_out, ref ushort vid_out)
        {
            byte[] eepromdata = null;
            EepromAccess eepromaccess = new EepromAccess();
            // Makes up to five reads, with a 500 ms pause after every failure, including the last
            // one.
            for (int retrycount = 0; retrycount < 5; retrycount++)
            {
                eepromdata = eepromaccess.e2pInfoRead();
                if (null != eepromdata)
                {
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }

            if (null == eepromdata)
            {
                // On failure, pid_out and vid_out keep whatever values the caller passed in.
                return false;
            }

            FT_DEVICE_INFO_NODE devicenode = new FT_DEVICE_INFO_NODE(eepromdata);
            pid_out = devicenode.EEPId;
            vid_out = devicenode.EEVId;
            return true;
        }

        public bool IDNewOld(ushort pid_in, ushort vid_in)
        {
            // Returns false only when both the PID and the VID equal the FTDI resource values; a
            // match on just one of them still returns true.
            if (pid_in == Convert.ToUInt16(Resources.FTDI_PID) && vid_in == Convert.ToUInt16(Resources.FTDI_VID))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}

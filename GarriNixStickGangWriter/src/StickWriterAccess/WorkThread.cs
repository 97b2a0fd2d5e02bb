/*
 * Base for device commands: it writes framed packets over the FTDI link, reads framed replies and
 * forwards progress to the main form. A frame is one command byte, a two-byte big-endian payload
 * length, the payload, and a CRC-16 over everything before it, stored low byte first; send,
 * SendProgressCheck and Receive all use this layout. The constructor subscribes the main form's
 * progress handlers, so MainForm.Instance must exist before any subclass is built. Subclasses fill
 * the protected result, command and progress fields, and the public properties expose them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// 本体と通信を行うクラスです。
    /// フォーム（画面）からは、直接利用しません。仲介クラスを経由して通信を行います。
    /// </summary>
    public abstract class WorkThread
    {
        public StickwriterResult ThreadResult
        {
            get { return threadResult; }
        }

        public string CommandName
        {
            get { return commandName; }
        }

        /// <summary>
        /// このコマンドの結果。acceptはACKかNAKかどちらかの可能性がある。※3/2/1コマンド送信結果がACKでも、処理結果取得（0コマンド送信）の結果がNAKかもしれない。
        /// </summary>
        public ProcessResult ProcResult
        {
            get { return procResult; }
        }

        /// <summary>
        /// コマンド番号。※ESHコマンドの多くは、処理結果取得コマンドの送信でもある(30Bx,31Bx,34Bx)ため。
        /// </summary>
        public byte CommandCode
        {
            get { return commandCode; }
        }

        #region 上位 ダウンロードコマンド実行中 取得処理

        public bool STFlg
        {
            get { return stFlg; }
        }

        #endregion

        /// <summary>
        /// 応答スレッドの結果。acceptは止まず最後までコマンド送信および応答受信までできたかどうか。
        /// </summary>
        protected StickwriterResult threadResult;

        /// <summary>
        /// このコマンドの結果。acceptはACKかNAKかどちらかの可能性がある。※3/2/1コマンド送信結果がACKでも、処理結果取得（0コマンド送信）の結果がNAKかもしれない。
        /// </summary>
        protected ProcessResult procResult;

        /// <summary>
        /// このインスタンスが実行するコマンド
        /// </summary>
        protected byte commandCode;
        protected string commandName;


        /// <summary>
        /// プログレスバーの進捗 ※電文バイトサイズを数えて算出。
        /// </summary>
        protected int progressLevel;

        /// <summary>転送データ用リスト</summary> 
        protected List<byte[]> sendData;
        /// <summary>返答データ用リスト</summary> 
        protected List<byte[]> receiveData;

        /// <summary>コールバックメソッド</summary>
        protected CallBack callBackMethod;
        
        protected Stopwatch stopwatch;
        /// <summary>
        /// When false, every DisplayProgress overload and DisplayProgressReset returns without
        /// raising any event.
        /// </summary>
        protected bool updateProgressFlg = true;

        protected bool stFlg;

        #region プログレスバー、メッセージ、検品プログレスバーの更新用デリゲートイベント

        protected event ProgressBarChanged progressBarEvent;
        protected event ProgressMessageChanged messageChangeEvent;
        protected event StickWriterProgressChanged swProgressChangeEvent;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// パケットを受け取ったサブクラスは、これを呼び出さなければならない。
        /// </summary>
        public virtual void WorkMethod() { }

        /// <summary>
        /// プログレスバーの表示するメソッド
        /// </summary>
        public virtual int ProgressReport() { return progressLevel; }

        #endregion

        #region コンストラクタ、初期化

        /// <summary>
        /// These subscriptions give each event a handler before any DisplayProgress call invokes
        /// it.
        /// </summary>
        protected WorkThread()
        {

            //イベントへのメソッド登録
            progressBarEvent += new ProgressBarChanged(MainForm.Instance.ProgressBarChangedHandler);
            messageChangeEvent += new ProgressMessageChanged(MainForm.Instance.ProgressMessageChangeHandler);
            swProgressChangeEvent += new StickWriterProgressChanged(MainForm.Instance.StickWriterProgressChangedHandler);

            stopwatch = new System.Diagnostics.Stopwatch();
        }

        #endregion

        #region 送信系メソッド

        /// <summary>
        /// Returns false when the write status is not FT_OK or when the write throws; the caller
        /// cannot tell which of these happened.
        /// </summary>
        private static Boolean send(Byte cmd,params Byte[] data)
        {
            UInt16 crc;

            // Adds one command byte, two length bytes and two CRC bytes to the payload; for
            // example, a 300-byte payload gives a 305-byte frame.
            Byte[] sendData = new byte[data.Length + 1 + 2 + 2];

            sendData[0] = cmd;

            // The length is stored big-endian and only its low 16 bits fit; for example, 300 gives
            // 0x01, 0x2C.
            sendData[1] = (Byte)((data.Length >> 8) & 0xFF);
            sendData[2] = (Byte)(data.Length & 0xFF);

            data.CopyTo(sendData, 3);

            // The CRC covers the command, length and payload, which is every byte except the two
            // trailing ones reserved for it.
            crc = calcCrc16(sendData, sendData.Length - 2);

            // The CRC is stored low byte first, the opposite order of the length field.
            sendData[sendData.Length - 2] = (Byte)(crc & 0xFF);
            sendData[sendData.Length - 1] = (Byte)(crc >> 8);

            try
            {
                if (Ftdi.Write(sendData) == Ftdi.FTStatus.FT_OK)
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch
            {
                return (false);
            }
        }

        protected static Boolean Send(TargetCommandCode cmd, params Byte[] data)
        {
            return send((Byte)cmd, data);
        }

        /// <summary>
        /// With no payload the frame is five bytes, and both length bytes are 0.
        /// </summary>
        protected static Boolean Send(TargetCommandCode cmd)
        {
            return send((Byte)cmd, new Byte[0]);
        }

        /// <summary>
        /// Uses the same framing for StickwriterCommandCode values; only the enum cast differs.
        /// </summary>
        protected static Boolean Send(StickwriterCommandCode cmd, params Byte[] data)
        {
            return send((Byte)cmd, data);
        }

        protected static Boolean Send(StickwriterCommandCode cmd)
        {
            return send((Byte)cmd, new Byte[0]);
        }

        /// <summary>
        /// 検品PGプログレスバー取得を送信する関数
        /// </summary>
        protected static Boolean SendProgressCheck(Byte Idx)
        {
            UInt16 crc;

            // This is a fixed ProgressCheck (0x20) frame with a one-byte payload holding the
            // index: 1 command byte + 2 length bytes (0, 1) + 1 data byte + 2 CRC bytes.
            Byte[] sendData = new byte[6];

            sendData[0] = (Byte)TargetCommandCode.ProgressCheck;
            sendData[1] = 0;
            sendData[2] = 1;
            sendData[3] = Idx;

            // The CRC covers the first four bytes and is stored low byte first, as in send.
            crc = calcCrc16(sendData, sendData.Length - 2);

            sendData[sendData.Length - 2] = (Byte)(crc & 0xFF);
            sendData[sendData.Length - 1] = (Byte)(crc >> 8);

            try
            {
                if (Ftdi.Write(sendData) == Ftdi.FTStatus.FT_OK)
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch
            {
                return (false);
            }
        }
        #endregion

        #region 受送信処理
        /// <summary>
        /// 応答を受け取る
        /// 戻り値:受け取ったコマンド
        /// 受信データ:引数で受け取る
        /// </summary>
        protected byte[] Receive(out Byte command)
        {
            Int32 length;

            Byte[] header = new Byte[3]; //cmd + lengthの3byte
            Byte[] data;
            Byte[] crc = new byte[2];
            Ftdi.FTStatus status;

            try
            {
                // An IOException or a non-OK status below yields null with command 0, while a
                // timeout is rethrown to the caller as a new TimeoutException.
                status = Ftdi.Read(header, (uint)header.Length);
            }
            catch (TimeoutException)
            {
                throw new TimeoutException();
            }
            catch (System.IO.IOException)
            {
                command = 0;
                return (null);
            }

            if (status != Ftdi.FTStatus.FT_OK)
            {
                command = 0;
                return (null);
            }

            command = header[0];

            // The length is big-endian: header bytes 0x01, 0x2C give 300. The range is 0 to 65535,
            // and 0 gives an empty array.
            length = header[1];
            length <<= 8;
            length += header[2];

            data = new Byte[length];

            try
            {
                // A failed payload read still goes on to read the CRC bytes; either failure
                // returns null, while command keeps the value from the header.
                if (Ftdi.Read(data, (uint)length) != Ftdi.FTStatus.FT_OK)
                {
                    data = null;
                }
                // Reads the two CRC bytes to take them off the stream; their value is not used
                // here.
                if (Ftdi.Read(crc, (uint)2) != Ftdi.FTStatus.FT_OK)
                {
                    data = null;
                }
            }
            catch (TimeoutException)
            {
                throw new TimeoutException();
            }
            catch (System.IO.IOException)
            {
                // An IOException here also returns null, with command already set from the header.
                return (null);
            }

            return (data);
        }
        #endregion

        #region CRC16計算

        /// <summary>
        /// Computes a CRC-16 LSB first with polynomial 0x8408 (0x1021 bit-reversed), starting at 0
        /// with no final XOR. Only the first calcLength bytes count, so callers pass the frame
        /// length minus the two CRC bytes; a length of 0 returns 0.
        /// </summary>
        protected static UInt16 calcCrc16(Byte[] buff, Int32 calcLength)
        {
            UInt16 calcCrc = new UInt16();
            const UInt16 POLY = 0x8408;

            for (int i = 0; i < calcLength; i++)
            {
                // Each byte is XORed into the low byte and then shifted out one bit at a time, and
                // the polynomial is applied whenever the bit shifted out is 1.
                calcCrc ^= buff[i];

                for (int j = 0; j < 8; j++)
                {
                    if ((calcCrc & 1) == 1)
                    {
                        calcCrc = (UInt16)((calcCrc >> 1) ^ POLY);
                    }
                    else
                    {
                        calcCrc >>= 1;
                    }
                }
            }

            return (calcCrc);
        }

        #endregion

        #region プログレスバー更新処理

        // シーケンシャルメモリへ書き込む※パーセントはdataサイズの、転送×生産数分
        protected void DisplayProgress(string command, UInt32 now, UInt32 max)
        {
            if (updateProgressFlg == false)
            {
                return;
            }

            // max is unsigned, so only 0 returns here, before any event is raised or any division
            // is done.
            if (max <= 0)
            {
                return;
            }

            messageChangeEvent.Invoke(command, EventArgs.Empty);

            // プログレスバー進捗
            Double percent = ((Double)now / (Double)max) * 100;

            if ((UInt32)percent > 100)
            {
                percent = 0;
            }

            progressBarEvent.Invoke((Int32)percent, EventArgs.Empty);
        }

        // ドライバプログラム書き込みドライバプログラム比較
        protected void DisplayProgress(string command, UInt32 percentage)
        {
            if (updateProgressFlg == false)
            {
                return;
            }

            messageChangeEvent.Invoke(command, EventArgs.Empty);

            progressBarEvent.Invoke((Int32)percentage, EventArgs.Empty);
        }

        // ドライバプログラム書き込み~比較、複数PCプログラム転送時 : sw_percentageは、ピン1~PG1~3の進捗状況
        protected void DisplayProgress(string command, UInt32 percentage, UInt32[] sw_percentage)
        {
            if (updateProgressFlg == false)
            {
                return;
            }

            messageChangeEvent.Invoke(command, EventArgs.Empty);
            progressBarEvent.Invoke((Int32)percentage, EventArgs.Empty);
            // Sends sw_percentage to the form unchanged as the per-item progress array.
            swProgressChangeEvent.Invoke(sw_percentage, EventArgs.Empty);

        }

        // プログレスバーを初期化する
        protected void DisplayProgressReset()
        {
            if(updateProgressFlg == false)
            {
                return;
            }

            // Resets only the bar; the message text stays as it was.
            progressBarEvent.Invoke(0, EventArgs.Empty);                
        }

        #endregion

        #region 受信タイムアウト変更

        protected void ReceiveTimeoutChange(Boolean setFlg)
        {
            // GetTimeoutNum maps the flag to a timeout value, which then becomes the receive
            // timeout for later reads.
            Ftdi.SetTimeoutNum(Ftdi.GetTimeoutNum(setFlg));
        }

        #endregion 

        #region EEPROM読み書き

        protected Byte[] Read_EEP()
        {
            Byte[] data;

            // Returns null whenever the EEPROM read status is not FT_OK, discarding whatever the
            // call put in data.
            if (Ftdi.ReadEEPROM(out data) != Ftdi.FTStatus.FT_OK)
            {
                data = null;
            }

            return data;
        }

        protected Boolean Write_EEP(Byte[] data)
        {
            // Returns true only when the EEPROM write status is FT_OK.
            if (Ftdi.WriteEEPROM(data) != Ftdi.FTStatus.FT_OK)
            {
                return (false);
            }
            return (true);
        }
        #endregion

    }
}

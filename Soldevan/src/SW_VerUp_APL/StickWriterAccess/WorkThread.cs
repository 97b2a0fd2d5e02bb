/*
 * Base for background jobs that talk to the Stickwriter through Ftdi, exposing result, command
 * name and progress from protected fields that subclasses fill in. The Send overloads cast either
 * command enum to a byte and hand it to one framing routine that adds a big-endian length header
 * and a trailing CRC-16, and Receive parses the same layout back. SendProgressCheck writes one
 * bare byte outside that framing. Every driver call is compared with FT_OK, and any other status
 * becomes false or null.
 */
using System;
using System.Collections.Generic;
using Soldevan.SW_VerUp_APL.Messaging;
using System.Windows.Forms;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>ワーカースレッド作業基本クラス</summary>
    public abstract class WorkThread
    {
        #region メンバ変数

        /// <summary>処理結果</summary>
        protected StickwriterResult threadResult;

        /// <summary>コマンド名</summary>
        protected string commandName;

        /// <summary>95%全体比</summary>
        protected int progressLevel;

        /// <summary>送信データ一覧</summary>
        protected List<byte[]> sendData;

        /// <summary>受信データ一覧</summary>
        protected List<byte[]> receiveData;

        /// <summary>送受信メソッド呼び出しにつかうデリゲート</summary>
        protected CallBack callBackMethod;

        #endregion 

        #region プロパティ

        /// <summary>処理結果</summary>
        public StickwriterResult ThreadResult
        {
            // The base class never assigns threadResult, so this reports whatever a subclass
            // stored.
            get { return threadResult; }
        }

        /// <summary>コマンド名</summary>
        public string CommandName
        {
            get { return commandName; }
        }

        #endregion

        #region メソッド

        /// <summary>ワーカーがおこなう仕事</summary>
        public virtual void WorkMethod()
        { }

        /// <summary>プログレスバーの進捗を返すメソッド</summary>
            /// <remarks>
            /// 各WorkerMethodにて実装されることにより1発信ののプログレスが提示可能となる。
            /// </remarks>
        public virtual int ProgressReport()
        {
            // The base never writes progressLevel, so this returns 0 unless a subclass sets it.
            return progressLevel;
        }

        /// <summary>コマンドを送信する。</summary>
        /// <param name="cmd">送信コマンド</param>
        /// <param name="data">送信データ</param>
        private static bool send(byte cmd, params byte[] data)
        {
            UInt16 crc;

            //データバッファの作成
            byte[] buff;

            // Frame is 3 header bytes, the payload and 2 CRC bytes: a 2-byte payload gives 7 bytes
            // with the CRC over the first 5. Length is 16 bits, high byte first, while the CRC is
            // stored low byte first.
            buff = new byte[3 + data.Length + 2];

            //コマンド
            buff[0] = cmd;
            //データ数(上位バイト)
            buff[1] = (byte)(data.Length >> 8);
            //データ数(下位バイト)
            buff[2] = (byte)(data.Length);
            //コマンドデータ
            data.CopyTo(buff, 3);

            //CRC
            crc = calcCrc16(buff, buff.Length - 2);
            //下位バイト
            buff[buff.Length - 2] = (byte)(crc);
            //上位バイト
            buff[buff.Length - 1] = (byte)(crc >> 8);

            //送信
            if (Ftdi.Write(buff) != Ftdi.FTStatus.FT_OK)
            {
                // A status other than FT_OK is reported as false, with no retry.
                return false;
            }

            return true;
        }
        /// <summary>Stickwriterで処理受信する形式のコマンドを送信する</summary>
        /// <param name="cmd">送信用コマンド</param>
        /// <param name="data">送信するデータ</param>
        protected static bool Send(StickwriterCommandCode cmd, params byte[] data)
        {
            return send((byte)cmd, data);
        }

        /// <summary>Stickwriterで処理受信する形式のコマンドを送信する</summary>
        /// <param name="cmd">送信用コマンド</param>
        protected static bool Send(StickwriterCommandCode cmd)
        {
            // An empty payload still yields a full 5-byte frame: length 0x0000 and a CRC over the
            // three header bytes.
            return send((byte)cmd, new byte[] {});
        }

        /// <summary>対象機器で処理受信する形式のコマンドを送信する</summary>
        /// <param name="cmd">送信用コマンドコード</param>
        /// <param name="data">送信するデータ</param>
        protected static bool Send(TargetCommandCode cmd, params byte[] data)
        {
            return send((byte)cmd, data);
        }

        /// <summary>対象機器で処理受信する形式のコマンドを送信する</summary>
        /// <param name="cmd">送信用コマンドコード</param>
        protected static bool Send(TargetCommandCode cmd)
        {
            return send((byte)cmd, new byte[] {});

        }

        /// <summary>
        /// Sends a single raw byte with no length header or CRC, so it bypasses the framing that
        /// send builds.
        /// </summary>
        protected static bool SendProgressCheck()
        {
            byte[] progressCommand = new byte[]
                    { 0x20 };

            //送信
            if (Ftdi.Write(progressCommand) != Ftdi.FTStatus.FT_OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>受信処理</summary>
        /// <param name="command">受信したコマンド</param>
        /// <returns>受信したデータ</returns>
        protected byte[] Receive(out byte command)
        {
            int datacount;
            byte[] header, recieve_Data;

            Ftdi.FTStatus Receive_Status ;

            // Header mirrors send: a command byte followed by a big-endian 16-bit payload length.
            header = new byte[3];     //コマンド受信

            //1バイト目のコマンドを受信
            Receive_Status = Ftdi.Read(header, (uint)header.Length);
            if (Receive_Status != Ftdi.FTStatus.FT_OK)
            {
                // A failed header read reports command 0 with null data, and nothing further is
                // read.
                command = 0;
                recieve_Data = null;
                return recieve_Data;
            }

            //2バイト目のデータ数を取得
            command = header[0];
            datacount = header[1];
            datacount <<= 8;
            // Example: header bytes 0x01 0x02 give (0x01 << 8) + 0x02 = 258 payload bytes.
            datacount += header[2];

            // A zero length gives an empty array and a zero-byte read, so success then returns an
            // empty array, not null.
            recieve_Data = new byte[datacount];     //データ格納バッファ

            if (Ftdi.Read(recieve_Data, (uint)datacount) != Ftdi.FTStatus.FT_OK)
            {
                recieve_Data = null;
            }

            // The two trailing CRC bytes are read even after a failed payload read, so the frame
            // is consumed to its end.
            byte[] crcData = new byte[2];
            //最後の2バイトCRCデータを受信
            if (Ftdi.Read(crcData, (uint)2) != Ftdi.FTStatus.FT_OK)
            {
                recieve_Data = null;
            }

            return recieve_Data;
        }

        /// <summary>EEPROM情報受信</summary>
        protected byte[] Read_EEP()
        {
            byte[] recieve_Data;
            Ftdi.FTStatus ft ;

            //EEPROM情報を受信
            ft = Ftdi.ReadEEPROM(out recieve_Data);
            if (ft != Ftdi.FTStatus.FT_OK)
            {
                recieve_Data = null;
            }

            return recieve_Data;
        }

        /// <summary>EEPROM情報送信</summary>
        protected bool Write_EEP(byte[] data)
        {
            Ftdi.FTStatus ft ;

            //EEPROM情報送信
            ft = Ftdi.WriteEEPROM(data);

            if (ft != Ftdi.FTStatus.FT_OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>crc16</summary>
        /// <param name="buff">CRC生成データ</param>
        /// <param name="calcLength">計算データ数</param>
        protected static UInt16 calcCrc16(byte[] buff, int calcLength)
        {
            // Reflected CRC-16 with polynomial 0x8408 (0x1021 bit-reversed), starting at 0 with no
            // final XOR, least significant bit first.
            UInt16 crc16;

                crc16 = 0;
                // Only the first calcLength bytes are covered, which lets send leave out its two
                // CRC slots; a length of 0 returns 0.
                for (int i = 0; i < calcLength; i++)
                {
                    crc16 = (UInt16)(crc16 ^ buff[i]);

                    for (int j = 0; j < 8; j++)
                    {
                        if ((crc16 & 1) == 1)
                        {
                            // Worked example for the single byte 0x01: the eight steps give
                            // 0x8408, 0x4204, 0x2102, 0x1081, 0x8C48, 0x4624, 0x2312 and 0x1189,
                            // so the CRC is 0x1189.
                            crc16 = (UInt16)((UInt16)(crc16 >> 1) ^ 0x8408);
                        }
                        else
                        {
                            crc16 = (UInt16)(crc16 >> 1);
                        }
                    }
                }

            return crc16;
        }

        #endregion メソッド
    }
}

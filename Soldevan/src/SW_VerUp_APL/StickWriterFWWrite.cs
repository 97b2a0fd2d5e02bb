/*
 * Loads a firmware Intel hex file from the current directory and picks the file and a 10-byte
 * signature by the mode byte. It cuts each block that carries the signature at offset 0x70 into
 * 512-byte pieces padded with 0xFF, and sends them all through
 * StickwriterAccess.Instance.FirmWareVersionUp. Progress and errors go through an event to the
 * form's handler, and file problems are also shown in a message box. The result is the send
 * result, or OtherError when the file is missing, fails analysis or holds no matching block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Soldevan.SW_VerUp_APL.Messaging;
using Soldevan.SW_VerUp_APL.Properties;
using Soldevan.SW_VerUp_APL.StickWriterAccess;
using Soldevan.StickWriter.IO;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// SW_VerUpForm.Instance must exist before construction, because the constructor subscribes its
    /// handler, and messageChangeEvent is later raised without a null check.
    /// </summary>
    class StickWriterFWWrite
    {
        /// <summary>
        /// メッセージ通知用デリゲート
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;

        /// <summary>
        /// セットを行うファームウェア：バージョンアップ用
        /// </summary>
        public byte DEF_CONVERT_FILE = 0x00;

        /// <summary>
        /// セットを行うファームウェア：VUP後
        /// </summary>
        public byte DEF_NEW_FIRM_FILE = 0x01;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public StickWriterFWWrite()
        {
            //UI通知用
            messageChangeEvent += new ProgressMessageChanged(SW_VerUpForm.Instance.ProgressMessageChangeHandler);

        }

        /// <summary>
        /// ファームウェアバージョンアップを実装
        /// </summary>
        /// <returns>成功：NormalEnd</returns>
        public StickwriterResult FirmwareUpdate(byte by_update)
        {
            // Starting at OtherError means any failure before sending finishes returns that value.
            StickwriterResult firmupResult = StickwriterResult.OtherError;
            // The path depends on the process's current directory, so it changes with where the
            // program was started.
            string path = Directory.GetCurrentDirectory();

            // upName only labels the Start progress message.
            string upName = "";
            /**** バージョンアップ用か新バージョンかでファイル選択****/
            List<byte[]> lines = new List<byte[]>();
            byte[] signature = null;
            // Any value other than DEF_CONVERT_FILE selects the new firmware file, so
            // DEF_NEW_FIRM_FILE itself is never compared.
            if (by_update == DEF_CONVERT_FILE)
            {
                upName = "(for version up)";
                //ver upファイルへのパスを追加
                path = Path.Combine(path, Resources.VER_UP_FIRM);

                // The signature that must appear at offset 0x70 of a block for it to be taken as
                // firmware for this mode.
                signature = new byte[] { 0xA5, 0x59, 0xFF, 0x0F, 0x03, 0x41, 0x44, 0x81, 0xBE, 0x57 };

            }
            else
            {
                upName = "(new version)";
                //新ファームウェアへのパスを追加
                path = Path.Combine(path, Resources.NEW_SW_FIRM);

                // The new-firmware file is checked against a different signature at the same
                // offset.
                signature = new byte[] { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xBF, 0x53, 0xDA };

            }
            /*********************************/


            try
            {
                // ファイルの存在チェック
                if (!File.Exists(path))
                {
                    MessageBox.Show(string.Format(StickWriterVerUpResource.FileNotFound, path)
                    , StickWriterVerUpResource.MessageBoxTitleError
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Question);

                    this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);

                    return StickwriterResult.OtherError;
                }

                
                // Analyze must return Ok before HexData is read, and any analysis error gives the
                // same file-check message below.
                HexFile file = new HexFile(path);
                if (file.Analyze() == AnalyzeResults.Ok)
                {
                    // Hexファイルの解析結果から、ファームウェアプログラムが含まれているか判定する
                    foreach (Soldevan.StickWriter.IO.HexData data in file.HexData)
                    {
                        // The length check keeps the indexes 0x70..0x79 in range; blocks that fail
                        // it are skipped.
                        if ((data.Data.Length >= signature.Length + 0x70)
                            && (data.Data[0x70] == signature[0]) && (data.Data[0x71] == signature[1]) && (data.Data[0x72] == signature[2]) && (data.Data[0x73] == signature[3]) && (data.Data[0x74] == signature[4])
                            && (data.Data[0x75] == signature[5]) && (data.Data[0x76] == signature[6]) && (data.Data[0x77] == signature[7]) && (data.Data[0x78] == signature[8]) && (data.Data[0x79] == signature[9]))
                        {
                            // 該当するプログラム領域に格納された生データを、512バイト単位で切り出す
                            // データ末尾はマクロブロックに満たないため、0xFFで詰める
                            for (int i = 0; i < data.Data.Length; i += 512)
                            {
                                // Each piece is a new array, so the list holds no shared buffers.
                                byte[] tmp = new byte[512];

                                // 最後のデータをセットするときは、512バイトに満たないので、0xFFを詰める
                                if (data.Data.Length - i < 512)
                                {
                                    // Only the last, short piece is prefilled with 0xFF, because
                                    // the copy below overwrites every byte of a full piece.
                                    for (int k = 0; k < 512; k++)
                                    {
                                        tmp[k] = 0xFF;
                                    }
                                }

                                // The copy takes the smaller of the bytes left and 512, so a
                                // 1300-byte block gives pieces at 0, 512 and 1024, and the last
                                // holds 276 data bytes and 236 bytes of 0xFF.
                                Array.Copy(data.Data, i, tmp, 0, (data.Data.Length - i < 512 ? data.Data.Length - i : 512));
                                // Pieces from several matching blocks are joined into one list in
                                // block order.
                                lines.Add(tmp);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FirmUpdateFileCheckError
                    , StickWriterVerUpResource.MessageBoxTitleError
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Question);

                    this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileTypeError]", EventArgs.Empty);
                    return StickwriterResult.OtherError;
                }

                // When no block has the signature, this is reported like a bad file, and nothing
                // is sent.
                if (0 < lines.Count)
                {
                    this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Start"+upName, EventArgs.Empty);
                    // All pieces go in one call, and its result becomes the return value and, on
                    // failure, part of the progress text.
                    firmupResult = StickwriterAccess.Instance.FirmWareVersionUp(lines);
                    // Only NormalEnd counts as success; every other result is reported by its enum
                    // name.
                    if (StickwriterResult.NormalEnd == firmupResult)
                    {
                        this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Completion", EventArgs.Empty);
                    }
                    else
                    {
                        this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[" + firmupResult + "]", EventArgs.Empty);
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FirmUpdateFileCheckError
                    , StickWriterVerUpResource.MessageBoxTitleError
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Question);

                    this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileTypeError]", EventArgs.Empty);
                    return StickwriterResult.OtherError;
                }
            }
            catch (FileNotFoundException)
            {
                // The method still ends by returning firmupResult, which is OtherError unless
                // sending had already returned.
                this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);

            }
            catch
            {
                // An unexpected exception is reported with the last result, which is OtherError
                // unless sending had already returned.
                this.messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[" + firmupResult + "]", EventArgs.Empty);

            }

            // This line is reached only after a send or a caught exception, because the earlier
            // checks return directly.
            return firmupResult;
        }


    }
}

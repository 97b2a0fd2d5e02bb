/*
 * Byte-valued codes exchanged with the StickWriter device. They cover operations on the target
 * chip, commands sent to the writer, and result codes the writer returns. Because each enum is
 * byte-backed, a value casts directly to its wire byte, which is how DataSend and DataReceive
 * compare reply bytes. The TargetCommandCode values 0x20–0x2A do not collide with any
 * StickwriterCommandCode value.
 */
using System;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>ターゲットコマンド一覧</summary>
    public enum TargetCommandCode : byte
    {
        /// <summary>コマンド未選択</summary>
        None = 0x00,
        /// <summary>書き込み・消去の進捗状況を確認する</summary>
        ProgressCheck = 0x20,
        /// <summary>消去する</summary>
        Erase = 0x21,
        /// <summary>未書き込みを確認する</summary>
        BlankCheck = 0x22,
        /// <summary>書き込む</summary>
        Program = 0x23,
        /// <summary>書き込まれていることを確認する</summary>
        Verify = 0x24,
        /// <summary>EPV</summary>
        Epv = 0x25,
        /// <summary>メモリの内容を読み出す</summary>
        Read = 0x26,
        /// <summary>メモリプロテクトを行う</summary>
        Security = 0x27,
        /// <summary>チェックサムを確認する</summary>
        Checksum = 0x28,
        /// <summary>シグネチャを確認する</summary>
        Signature = 0x29,
        /// <summary>EPV-S</summary>
        SerialEpv = 0x2A,
    }

    /// <summary>StickWriterのコマンドを示す列挙体</summary>
    /// <remarks>
    /// 各コマンドにはコード値が割り振られています。
    /// </remarks>
    public enum StickwriterCommandCode : byte
    {
        //StickWriterコマンドの定義
        StartUp = 0x01,
        /// <summary>
        /// The only command DataSend accepts; its chunks go out as FirmwareData frames.
        /// </summary>
        FirmwareVersionUp = 0x02,
        SetParameterFileData = 0x03,
        GetParameterFileNameList = 0x04,
        GetParameterFileData = 0x05,
        SetDefaultSettingFileNo = 0x06,
        GetSettingFileName = 0x07,
        SetSettingFileData = 0x08,
        GetSettingFileData = 0x09,
        IssueAuthenticationCode = 0x0A,
        SetHexFileData = 0x0B,
        GetHexFileData = 0x0C,
        SetPowerLedState = 0x0D,
        /// <summary>
        /// Sent repeatedly by DataReceive to pull the next reply.
        /// </summary>
        DataRequest = 0x0E,
        /// <summary>
        /// Ends a DataSend upload. DataReceive stops collecting when a reply carries this code.
        /// </summary>
        DataEnd = 0x0F,
        ClearOkNgCount = 0x10,
        GetNgList = 0x11,
        GetDefaultSettingFileNo = 0x12,
        GetHexFileName = 0x13,
        EraseSettingFile = 0x14,
        CalcHexFileChecksum = 0x15,
        //拠点発の要求仕様
        EndCommand = 0x16,
        FormatNandFlash = 0x17,
        ClearEeprom = 0x18,
        GetSystemInformation = 0x19,
        SetSystemInformation = 0x1A,
        GetHardwareStatus = 0x1B,
        GetFirmWareBuildNo = 0x1C,
        GetVersionBuildNo = 0x1D,
        EraseHexFile = 0x1E,

        ReplyRequest = 0x2F,
        HexData = 0x32,
        /// <summary>
        /// Frame code DataSend puts on each firmware chunk.
        /// </summary>
        FirmwareData = 0x33,
        ParameterFileData = 0x34,
        SettingFileData = 0x35,

        Convert = 0x50
    }

    /// <summary>StickWriterの応答コードを示す列挙体</summary>
    public enum StickwriterResult : byte
    {
        /// <summary>
        /// DataSend requires this byte, 0x01, as the first byte of every chunk reply.
        /// </summary>
        NormalEnd = 0x01,
        AuthNoError = 0x02,

        ParameterFileAlreadyExist = 0x03,
        NandFlashFull = 0x04,

        ParameterFileNotFound = 0x05,
        SettingFileNotFound = 0x06,
        SettingFileAlreadyDefault = 0x07,
        HexFileNotFound = 0x08,
        IllegalLedStatus = 0x09,
        StartUpCommandNotExecute = 0x0A,

        StartUpAlreadyExecute = 0x0B,
        EccError1Bit = 0x0C,
        EccError2Bit = 0x0D,
        HexFileSecurityError = 0x0E,

        FirmFlashInfoError = 0x0F,
        /// <summary>
        /// Values are explicit, so declaration order does not matter; these 0x13–0x17 codes are
        /// declared before 0x10–0x12.
        /// </summary>
        FirmEraseError = 0x13,
        FirmWriteError = 0x14,
        FirmSizeOverError = 0x15,
        FirmVerifyError = 0x16,
        FirmSwapError = 0x17,

        CrcError = 0x10,
        FirmwareVersionUpError = 0x11,
        NandFlashWriteError = 0x12,

        //拠点要求仕様追加
        ControlTableBroken = 0x18,
        IllegalLedTarget = 0x19,
        DefaultSettingFileNotFound = 0x1A,
        FlowError = 0x1B,
        NotProgressCommand = 0x1C,
        VoltageError = 0x1D,
        /// <summary>
        /// DataSend reports this itself, without contacting the device, for any command other than
        /// FirmwareVersionUp.
        /// </summary>
        CommandUnknownError = 0x1E,
        TargetError = 0x1F,
        SystemInformationNotFound = 0x20,
        HexFileSizeOver = 0x21,
        NandFlashReadError = 0x22,
        NandFlashReadWarning = 0x23,
        GangVerifyError = 0x25,

        /// <summary>
        /// Same byte value that DataReceive treats as an abnormal first reply byte. It is also the
        /// result the workers use for local send and receive failures.
        /// </summary>
        OtherError = 0xFF,
    }
}

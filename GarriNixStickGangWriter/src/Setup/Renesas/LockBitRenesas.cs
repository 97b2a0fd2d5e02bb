/*
 * Holds a lock/unlock setting for each of the first 128 program-area blocks as separate properties
 * so that a property grid can show and edit them, and packs them into one 256-byte array for other
 * code. The constructor and chgLockBitBlock check the incoming flag array and show only the blocks
 * from pStart to pEnd. Each shown block is labelled with its number and start address. They then
 * copy the flags for that range and zero every other block before storing everything through
 * LockBitAll. getLockBitAllStatus reads the same array back and zeroes every slot outside the
 * stored StartBlock–EndBlock range. That gives callers the flags only for the active range.
 */
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// プログラム領域ロックビット情報クラス
    /// </summary>
    public class LockBitRenesas : AbstractPropertyHolderBase
    {
        #region 定数定義

        /// <summary>
        /// プログラム領域全ブロック数(ブロック 0 ～ ブロック 255)
        /// </summary>
        public static readonly int BLOCK_MAX = 256;

        /// <summary>
        /// プログラム領域本体ブロック数(ブロック 0 ～ ブロック 127)
        /// </summary>
        public static readonly int PROGRAM_LB_MAX = 128;

        #endregion

        #region メンバー変数

        /// <summary>
        /// Backing field for block 0. Fields lb_0 to lb_127 map one to one onto LB_0 to LB_127 and
        /// onto LockBitAll indices 0 to 127. Until the constructor's final LockBitAll assignment
        /// runs, each field holds the enum's zero value, not the value named in DefaultValue.
        /// </summary>
        LockUnlockType lb_0;
        LockUnlockType lb_1;
        LockUnlockType lb_2;
        LockUnlockType lb_3;
        LockUnlockType lb_4;
        LockUnlockType lb_5;
        LockUnlockType lb_6;
        LockUnlockType lb_7;
        LockUnlockType lb_8;
        LockUnlockType lb_9;

        /// <summary>
        /// Blocks 10 to 19. The field number, the property number and the LockBitAll index are
        /// always the same, so lb_15 is LB_15 and slot 15.
        /// </summary>
        LockUnlockType lb_10;
        LockUnlockType lb_11;
        LockUnlockType lb_12;
        LockUnlockType lb_13;
        LockUnlockType lb_14;
        LockUnlockType lb_15;
        LockUnlockType lb_16;
        LockUnlockType lb_17;
        LockUnlockType lb_18;
        LockUnlockType lb_19;

        /// <summary>
        /// Blocks 20 to 29. No code here reads these fields by name at run time. The only bulk
        /// access is the hand-written list in the LockBitAll getter and setter, and both lists must
        /// stay in step with this one.
        /// </summary>
        LockUnlockType lb_20;
        LockUnlockType lb_21;
        LockUnlockType lb_22;
        LockUnlockType lb_23;
        LockUnlockType lb_24;
        LockUnlockType lb_25;
        LockUnlockType lb_26;
        LockUnlockType lb_27;
        LockUnlockType lb_28;
        LockUnlockType lb_29;

        /// <summary>
        /// Blocks 30 to 39. Each field is written only by its own property setter or by the
        /// LockBitAll setter.
        /// </summary>
        LockUnlockType lb_30;
        LockUnlockType lb_31;
        LockUnlockType lb_32;
        LockUnlockType lb_33;
        LockUnlockType lb_34;
        LockUnlockType lb_35;
        LockUnlockType lb_36;
        LockUnlockType lb_37;
        LockUnlockType lb_38;
        LockUnlockType lb_39;

        /// <summary>
        /// Blocks 40 to 49. Like every lb_n field, these hold whatever the enum cast produced,
        /// including values outside the named enum members.
        /// </summary>
        LockUnlockType lb_40;
        LockUnlockType lb_41;
        LockUnlockType lb_42;
        LockUnlockType lb_43;
        LockUnlockType lb_44;
        LockUnlockType lb_45;
        LockUnlockType lb_46;
        LockUnlockType lb_47;
        LockUnlockType lb_48;
        LockUnlockType lb_49;

        /// <summary>
        /// Blocks 50 to 59. These are plain instance fields with no locking, so concurrent use of
        /// one instance has to be coordinated by the caller.
        /// </summary>
        LockUnlockType lb_50;
        LockUnlockType lb_51;
        LockUnlockType lb_52;
        LockUnlockType lb_53;
        LockUnlockType lb_54;
        LockUnlockType lb_55;
        LockUnlockType lb_56;
        LockUnlockType lb_57;
        LockUnlockType lb_58;
        LockUnlockType lb_59;

        /// <summary>
        /// Blocks 60 to 69. The gap between 63 and 64 in the LockBitAll setter does not change the
        /// mapping. Index 64 still goes to lb_64.
        /// </summary>
        LockUnlockType lb_60;
        LockUnlockType lb_61;
        LockUnlockType lb_62;
        LockUnlockType lb_63;
        LockUnlockType lb_64;
        LockUnlockType lb_65;
        LockUnlockType lb_66;
        LockUnlockType lb_67;
        LockUnlockType lb_68;
        LockUnlockType lb_69;

        /// <summary>
        /// Blocks 70 to 79, mapped to LockBitAll slots 70 to 79.
        /// </summary>
        LockUnlockType lb_70;
        LockUnlockType lb_71;
        LockUnlockType lb_72;
        LockUnlockType lb_73;
        LockUnlockType lb_74;
        LockUnlockType lb_75;
        LockUnlockType lb_76;
        LockUnlockType lb_77;
        LockUnlockType lb_78;
        LockUnlockType lb_79;

        /// <summary>
        /// Blocks 80 to 89, mapped to LockBitAll slots 80 to 89.
        /// </summary>
        LockUnlockType lb_80;
        LockUnlockType lb_81;
        LockUnlockType lb_82;
        LockUnlockType lb_83;
        LockUnlockType lb_84;
        LockUnlockType lb_85;
        LockUnlockType lb_86;
        LockUnlockType lb_87;
        LockUnlockType lb_88;
        LockUnlockType lb_89;

        /// <summary>
        /// Blocks 90 to 99, mapped to LockBitAll slots 90 to 99.
        /// </summary>
        LockUnlockType lb_90;
        LockUnlockType lb_91;
        LockUnlockType lb_92;
        LockUnlockType lb_93;
        LockUnlockType lb_94;
        LockUnlockType lb_95;
        LockUnlockType lb_96;
        LockUnlockType lb_97;
        LockUnlockType lb_98;
        LockUnlockType lb_99;

        /// <summary>
        /// Blocks 100 to 109. Their display labels use three digits, for example "100:".
        /// </summary>
        LockUnlockType lb_100;
        LockUnlockType lb_101;
        LockUnlockType lb_102;
        LockUnlockType lb_103;
        LockUnlockType lb_104;
        LockUnlockType lb_105;
        LockUnlockType lb_106;
        LockUnlockType lb_107;
        LockUnlockType lb_108;
        LockUnlockType lb_109;

        /// <summary>
        /// Blocks 110 to 119, mapped to LockBitAll slots 110 to 119.
        /// </summary>
        LockUnlockType lb_110;
        LockUnlockType lb_111;
        LockUnlockType lb_112;
        LockUnlockType lb_113;
        LockUnlockType lb_114;
        LockUnlockType lb_115;
        LockUnlockType lb_116;
        LockUnlockType lb_117;
        LockUnlockType lb_118;
        LockUnlockType lb_119;

        /// <summary>
        /// Last group, which has only eight fields. It ends at lb_127, which is PROGRAM_LB_MAX - 1.
        /// Blocks 128 to 255 have no field, so their LockBitAll slots are always 0 when read.
        /// </summary>
        LockUnlockType lb_120;
        LockUnlockType lb_121;
        LockUnlockType lb_122;
        LockUnlockType lb_123;
        LockUnlockType lb_124;
        LockUnlockType lb_125;
        LockUnlockType lb_126;
        LockUnlockType lb_127;

        /// <summary>
        /// First block of the inclusive active range. It is set from pStart by the constructor and
        /// chgLockBitBlock, and getLockBitAllStatus uses it to zero every lower index.
        /// </summary>
        int startBlock;
        /// <summary>
        /// Last block of the inclusive active range. It is set from pEnd, and getLockBitAllStatus
        /// zeroes every index above it, including 128 to 255.
        /// </summary>
        int endBlock;

        #endregion

        #region プロパティ

        /// <summary>
        /// ブロック0ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(1)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_0
        {
            // The getter and setter pass the value straight through with no range or enum check.
            // PropertyOrder is always the block number plus one, so block 0 has order 1 and block
            // 127 has order 128.
            get { return lb_0; }
            set { lb_0 = value; }
        }

        /// <summary>
        /// ブロック1ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(2)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_1
        {
            // Block 1 maps to LockBitAll index 1. Changing the property is visible in the next
            // LockBitAll read, because the getter copies from the fields each time.
            get { return lb_1; }
            set { lb_1 = value; }
        }

        /// <summary>
        /// ブロック2ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(3)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_2
        {
            // Block 2. Whether this property is shown is not fixed by its Browsable(true)
            // attribute. The constructor and chgLockBitBlock call SetBrowsableProperty with "LB_2"
            // depending on whether 2 lies in the pStart–pEnd range.
            get { return lb_2; }
            set { lb_2 = value; }
        }

        /// <summary>
        /// ブロック3ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(4)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_3
        {
            get { return lb_3; }
            set { lb_3 = value; }
        }

        /// <summary>
        /// ブロック4ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(5)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_4
        {
            get { return lb_4; }
            set { lb_4 = value; }
        }

        /// <summary>
        /// ブロック5ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(6)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_5
        {
            get { return lb_5; }
            set { lb_5 = value; }
        }

        /// <summary>
        /// ブロック6ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(7)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_6
        {
            get { return lb_6; }
            set { lb_6 = value; }
        }

        /// <summary>
        /// ブロック7ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(8)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_7
        {
            get { return lb_7; }
            set { lb_7 = value; }
        }

        /// <summary>
        /// ブロック8ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(9)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_8
        {
            get { return lb_8; }
            set { lb_8 = value; }
        }

        /// <summary>
        /// ブロック9ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(10)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_9
        {
            get { return lb_9; }
            set { lb_9 = value; }
        }

        /// <summary>
        /// ブロック10ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(11)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_10
        {
            // Block 10 has PropertyOrder 11. The constructor builds the name "LB_10" for this
            // property, so the property name must keep the "LB_" prefix followed by the plain
            // decimal number.
            get { return lb_10; }
            set { lb_10 = value; }
        }

        /// <summary>
        /// ブロック11ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(12)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_11
        {
            get { return lb_11; }
            set { lb_11 = value; }
        }

        /// <summary>
        /// ブロック12ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(13)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_12
        {
            get { return lb_12; }
            set { lb_12 = value; }
        }

        /// <summary>
        /// ブロック13ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(14)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_13
        {
            get { return lb_13; }
            set { lb_13 = value; }
        }

        /// <summary>
        /// ブロック14ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(15)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_14
        {
            get { return lb_14; }
            set { lb_14 = value; }
        }

        /// <summary>
        /// ブロック15ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(16)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_15
        {
            get { return lb_15; }
            set { lb_15 = value; }
        }

        /// <summary>
        /// ブロック16ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(17)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_16
        {
            get { return lb_16; }
            set { lb_16 = value; }
        }

        /// <summary>
        /// ブロック17ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(18)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_17
        {
            get { return lb_17; }
            set { lb_17 = value; }
        }

        /// <summary>
        /// ブロック18ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(19)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_18
        {
            get { return lb_18; }
            set { lb_18 = value; }
        }

        /// <summary>
        /// ブロック19ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(20)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_19
        {
            get { return lb_19; }
            set { lb_19 = value; }
        }

        /// <summary>
        /// ブロック20ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(21)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_20
        {
            get { return lb_20; }
            set { lb_20 = value; }
        }

        /// <summary>
        /// ブロック21ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(22)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_21
        {
            get { return lb_21; }
            set { lb_21 = value; }
        }

        /// <summary>
        /// ブロック22ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(23)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_22
        {
            get { return lb_22; }
            set { lb_22 = value; }
        }

        /// <summary>
        /// ブロック23ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(24)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_23
        {
            get { return lb_23; }
            set { lb_23 = value; }
        }

        /// <summary>
        /// ブロック24ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(25)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_24
        {
            get { return lb_24; }
            set { lb_24 = value; }
        }

        /// <summary>
        /// ブロック25ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(26)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_25
        {
            get { return lb_25; }
            set { lb_25 = value; }
        }

        /// <summary>
        /// ブロック26ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(27)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_26
        {
            get { return lb_26; }
            set { lb_26 = value; }
        }

        /// <summary>
        /// ブロック27ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(28)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_27
        {
            get { return lb_27; }
            set { lb_27 = value; }
        }

        /// <summary>
        /// ブロック28ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(29)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_28
        {
            get { return lb_28; }
            set { lb_28 = value; }
        }

        /// <summary>
        /// ブロック29ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(30)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_29
        {
            get { return lb_29; }
            set { lb_29 = value; }
        }

        /// <summary>
        /// ブロック30ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(31)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_30
        {
            get { return lb_30; }
            set { lb_30 = value; }
        }

        /// <summary>
        /// ブロック31ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(32)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_31
        {
            // Block 31 has PropertyOrder 32. Values set here by the user survive only until the
            // next chgLockBitBlock call, which overwrites every lb_n field.
            get { return lb_31; }
            set { lb_31 = value; }
        }

        /// <summary>
        /// ブロック32ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(33)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_32
        {
            get { return lb_32; }
            set { lb_32 = value; }
        }

        /// <summary>
        /// ブロック33ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(34)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_33
        {
            get { return lb_33; }
            set { lb_33 = value; }
        }

        /// <summary>
        /// ブロック34ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(35)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_34
        {
            get { return lb_34; }
            set { lb_34 = value; }
        }

        /// <summary>
        /// ブロック35ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(36)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_35
        {
            get { return lb_35; }
            set { lb_35 = value; }
        }

        /// <summary>
        /// ブロック36ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(37)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_36
        {
            get { return lb_36; }
            set { lb_36 = value; }
        }

        /// <summary>
        /// ブロック37ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(38)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_37
        {
            get { return lb_37; }
            set { lb_37 = value; }
        }

        /// <summary>
        /// ブロック38ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(39)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_38
        {
            get { return lb_38; }
            set { lb_38 = value; }
        }

        /// <summary>
        /// ブロック39ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(40)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_39
        {
            get { return lb_39; }
            set { lb_39 = value; }
        }

        /// <summary>
        /// ブロック40ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(41)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_40
        {
            get { return lb_40; }
            set { lb_40 = value; }
        }

        /// <summary>
        /// ブロック41ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(42)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_41
        {
            get { return lb_41; }
            set { lb_41 = value; }
        }

        /// <summary>
        /// ブロック42ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(43)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_42
        {
            get { return lb_42; }
            set { lb_42 = value; }
        }

        /// <summary>
        /// ブロック43ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(44)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_43
        {
            get { return lb_43; }
            set { lb_43 = value; }
        }

        /// <summary>
        /// ブロック44ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(45)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_44
        {
            get { return lb_44; }
            set { lb_44 = value; }
        }

        /// <summary>
        /// ブロック45ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(46)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_45
        {
            get { return lb_45; }
            set { lb_45 = value; }
        }

        /// <summary>
        /// ブロック46ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(47)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_46
        {
            get { return lb_46; }
            set { lb_46 = value; }
        }

        /// <summary>
        /// ブロック47ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(48)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_47
        {
            get { return lb_47; }
            set { lb_47 = value; }
        }

        /// <summary>
        /// ブロック48ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(49)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_48
        {
            get { return lb_48; }
            set { lb_48 = value; }
        }

        /// <summary>
        /// ブロック49ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(50)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_49
        {
            get { return lb_49; }
            set { lb_49 = value; }
        }

        /// <summary>
        /// ブロック50ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(51)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_50
        {
            get { return lb_50; }
            set { lb_50 = value; }
        }

        /// <summary>
        /// ブロック51ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(52)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_51
        {
            get { return lb_51; }
            set { lb_51 = value; }
        }

        /// <summary>
        /// ブロック52ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(53)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_52
        {
            get { return lb_52; }
            set { lb_52 = value; }
        }

        /// <summary>
        /// ブロック53ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(54)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_53
        {
            get { return lb_53; }
            set { lb_53 = value; }
        }

        /// <summary>
        /// ブロック54ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(55)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_54
        {
            get { return lb_54; }
            set { lb_54 = value; }
        }

        /// <summary>
        /// ブロック55ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(56)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_55
        {
            get { return lb_55; }
            set { lb_55 = value; }
        }

        /// <summary>
        /// ブロック56ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(57)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_56
        {
            get { return lb_56; }
            set { lb_56 = value; }
        }

        /// <summary>
        /// ブロック57ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(58)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_57
        {
            get { return lb_57; }
            set { lb_57 = value; }
        }

        /// <summary>
        /// ブロック58ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(59)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_58
        {
            get { return lb_58; }
            set { lb_58 = value; }
        }

        /// <summary>
        /// ブロック59ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(60)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_59
        {
            get { return lb_59; }
            set { lb_59 = value; }
        }

        /// <summary>
        /// ブロック60ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(61)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_60
        {
            get { return lb_60; }
            set { lb_60 = value; }
        }

        /// <summary>
        /// ブロック61ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(62)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_61
        {
            get { return lb_61; }
            set { lb_61 = value; }
        }

        /// <summary>
        /// ブロック62ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(63)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_62
        {
            get { return lb_62; }
            set { lb_62 = value; }
        }

        /// <summary>
        /// ブロック63ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(64)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_63
        {
            // Block 63 has PropertyOrder 64. This property, like all of them, is not checked
            // against StartBlock or EndBlock when set. A value stored while the block is outside
            // the range still comes back from LockBitAll but is zeroed by getLockBitAllStatus.
            get { return lb_63; }
            set { lb_63 = value; }
        }

        /// <summary>
        /// ブロック64ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(65)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_64
        {
            // Block 64 has PropertyOrder 65. It is handled in the same way as the lower blocks.
            // The blank line before its entry in the LockBitAll setter only groups the code.
            get { return lb_64; }
            set { lb_64 = value; }
        }

        /// <summary>
        /// ブロック65ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(66)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_65
        {
            get { return lb_65; }
            set { lb_65 = value; }
        }

        /// <summary>
        /// ブロック66ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(67)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_66
        {
            get { return lb_66; }
            set { lb_66 = value; }
        }

        /// <summary>
        /// ブロック67ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(68)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_67
        {
            get { return lb_67; }
            set { lb_67 = value; }
        }

        /// <summary>
        /// ブロック68ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(69)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_68
        {
            get { return lb_68; }
            set { lb_68 = value; }
        }

        /// <summary>
        /// ブロック69ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(70)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_69
        {
            get { return lb_69; }
            set { lb_69 = value; }
        }

        /// <summary>
        /// ブロック70ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(71)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_70
        {
            get { return lb_70; }
            set { lb_70 = value; }
        }

        /// <summary>
        /// ブロック71ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(72)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_71
        {
            get { return lb_71; }
            set { lb_71 = value; }
        }

        /// <summary>
        /// ブロック72ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(73)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_72
        {
            get { return lb_72; }
            set { lb_72 = value; }
        }

        /// <summary>
        /// ブロック73ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(74)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_73
        {
            get { return lb_73; }
            set { lb_73 = value; }
        }

        /// <summary>
        /// ブロック74ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(75)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_74
        {
            get { return lb_74; }
            set { lb_74 = value; }
        }

        /// <summary>
        /// ブロック75ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(76)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_75
        {
            get { return lb_75; }
            set { lb_75 = value; }
        }

        /// <summary>
        /// ブロック76ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(77)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_76
        {
            get { return lb_76; }
            set { lb_76 = value; }
        }

        /// <summary>
        /// ブロック77ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(78)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_77
        {
            get { return lb_77; }
            set { lb_77 = value; }
        }

        /// <summary>
        /// ブロック78ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(79)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_78
        {
            get { return lb_78; }
            set { lb_78 = value; }
        }

        /// <summary>
        /// ブロック79ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(80)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_79
        {
            get { return lb_79; }
            set { lb_79 = value; }
        }

        /// <summary>
        /// ブロック80ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(81)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_80
        {
            get { return lb_80; }
            set { lb_80 = value; }
        }

        /// <summary>
        /// ブロック81ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(82)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_81
        {
            get { return lb_81; }
            set { lb_81 = value; }
        }

        /// <summary>
        /// ブロック82ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(83)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_82
        {
            get { return lb_82; }
            set { lb_82 = value; }
        }

        /// <summary>
        /// ブロック83ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(84)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_83
        {
            get { return lb_83; }
            set { lb_83 = value; }
        }

        /// <summary>
        /// ブロック84ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(85)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_84
        {
            get { return lb_84; }
            set { lb_84 = value; }
        }

        /// <summary>
        /// ブロック85ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(86)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_85
        {
            get { return lb_85; }
            set { lb_85 = value; }
        }

        /// <summary>
        /// ブロック86ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(87)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_86
        {
            get { return lb_86; }
            set { lb_86 = value; }
        }

        /// <summary>
        /// ブロック87ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(88)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_87
        {
            get { return lb_87; }
            set { lb_87 = value; }
        }

        /// <summary>
        /// ブロック88ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(89)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_88
        {
            get { return lb_88; }
            set { lb_88 = value; }
        }

        /// <summary>
        /// ブロック89ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(90)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_89
        {
            get { return lb_89; }
            set { lb_89 = value; }
        }

        /// <summary>
        /// ブロック90ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(91)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_90
        {
            get { return lb_90; }
            set { lb_90 = value; }
        }

        /// <summary>
        /// ブロック91ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(92)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_91
        {
            get { return lb_91; }
            set { lb_91 = value; }
        }

        /// <summary>
        /// ブロック92ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(93)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_92
        {
            get { return lb_92; }
            set { lb_92 = value; }
        }

        /// <summary>
        /// ブロック93ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(94)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_93
        {
            get { return lb_93; }
            set { lb_93 = value; }
        }

        /// <summary>
        /// ブロック94ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(95)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_94
        {
            get { return lb_94; }
            set { lb_94 = value; }
        }

        /// <summary>
        /// ブロック95ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(96)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_95
        {
            get { return lb_95; }
            set { lb_95 = value; }
        }

        /// <summary>
        /// ブロック96ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(97)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_96
        {
            get { return lb_96; }
            set { lb_96 = value; }
        }

        /// <summary>
        /// ブロック97ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(98)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_97
        {
            get { return lb_97; }
            set { lb_97 = value; }
        }

        /// <summary>
        /// ブロック98ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(99)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_98
        {
            get { return lb_98; }
            set { lb_98 = value; }
        }

        /// <summary>
        /// ブロック99ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(100)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_99
        {
            get { return lb_99; }
            set { lb_99 = value; }
        }

        /// <summary>
        /// ブロック100ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(101)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_100
        {
            // Block 100 has PropertyOrder 101. Its constructor label starts "100:" because of the
            // "000" format, and the same format gives "007:" for block 7.
            get { return lb_100; }
            set { lb_100 = value; }
        }

        /// <summary>
        /// ブロック101ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(102)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_101
        {
            get { return lb_101; }
            set { lb_101 = value; }
        }

        /// <summary>
        /// ブロック102ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(103)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_102
        {
            get { return lb_102; }
            set { lb_102 = value; }
        }

        /// <summary>
        /// ブロック103ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(104)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_103
        {
            get { return lb_103; }
            set { lb_103 = value; }
        }

        /// <summary>
        /// ブロック104ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(105)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_104
        {
            get { return lb_104; }
            set { lb_104 = value; }
        }

        /// <summary>
        /// ブロック105ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(106)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_105
        {
            get { return lb_105; }
            set { lb_105 = value; }
        }

        /// <summary>
        /// ブロック106ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(107)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_106
        {
            get { return lb_106; }
            set { lb_106 = value; }
        }

        /// <summary>
        /// ブロック107ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(108)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_107
        {
            get { return lb_107; }
            set { lb_107 = value; }
        }

        /// <summary>
        /// ブロック108ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(109)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_108
        {
            get { return lb_108; }
            set { lb_108 = value; }
        }

        /// <summary>
        /// ブロック109ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(110)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_109
        {
            get { return lb_109; }
            set { lb_109 = value; }
        }

        /// <summary>
        /// ブロック110ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(111)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_110
        {
            get { return lb_110; }
            set { lb_110 = value; }
        }

        /// <summary>
        /// ブロック111ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(112)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_111
        {
            get { return lb_111; }
            set { lb_111 = value; }
        }

        /// <summary>
        /// ブロック112ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(113)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_112
        {
            get { return lb_112; }
            set { lb_112 = value; }
        }

        /// <summary>
        /// ブロック113ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(114)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_113
        {
            get { return lb_113; }
            set { lb_113 = value; }
        }

        /// <summary>
        /// ブロック114ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(115)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_114
        {
            get { return lb_114; }
            set { lb_114 = value; }
        }

        /// <summary>
        /// ブロック115ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(116)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_115
        {
            get { return lb_115; }
            set { lb_115 = value; }
        }

        /// <summary>
        /// ブロック116ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(117)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_116
        {
            get { return lb_116; }
            set { lb_116 = value; }
        }

        /// <summary>
        /// ブロック117ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(118)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_117
        {
            get { return lb_117; }
            set { lb_117 = value; }
        }

        /// <summary>
        /// ブロック118ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(119)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_118
        {
            get { return lb_118; }
            set { lb_118 = value; }
        }

        /// <summary>
        /// ブロック119ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(120)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_119
        {
            get { return lb_119; }
            set { lb_119 = value; }
        }

        /// <summary>
        /// ブロック120ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(121)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_120
        {
            get { return lb_120; }
            set { lb_120 = value; }
        }

        /// <summary>
        /// ブロック121ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(122)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_121
        {
            get { return lb_121; }
            set { lb_121 = value; }
        }

        /// <summary>
        /// ブロック122ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(123)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_122
        {
            get { return lb_122; }
            set { lb_122 = value; }
        }

        /// <summary>
        /// ブロック123ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(124)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_123
        {
            get { return lb_123; }
            set { lb_123 = value; }
        }

        /// <summary>
        /// ブロック124ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(125)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_124
        {
            get { return lb_124; }
            set { lb_124 = value; }
        }

        /// <summary>
        /// ブロック125ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(126)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_125
        {
            get { return lb_125; }
            set { lb_125 = value; }
        }

        /// <summary>
        /// ブロック126ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(127)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_126
        {
            get { return lb_126; }
            set { lb_126 = value; }
        }

        /// <summary>
        /// ブロック127ロックビット情報プロパティ
        /// </summary>
        [PropertyOrder(128)]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(LockUnlockTypeConverter))]
        public LockUnlockType LB_127
        {
            // Block 127, the highest block with its own property. Its PropertyOrder is 128, which
            // equals PROGRAM_LB_MAX.
            get { return lb_127; }
            set { lb_127 = value; }
        }

        /// <summary>
        /// すべてのブロックのロックビットプロパティ 
        /// 　見た目は隠しておきながら、まとめて配列で保持する戦略
        /// </summary>
        [Browsable(false)]
        public byte[] LockBitAll
        {
            // Builds a new array on every read, so a caller that edits the returned bytes does not
            // change any lb_n field. Two reads return different array objects with equal contents.
            get
            {
                // The array is sized BLOCK_MAX (256) even though only 128 blocks have fields.
                // Indices 128 to 255 keep the default 0 from array creation.
                byte[] retLock = new byte[BLOCK_MAX];

                // Each slot is the enum value narrowed to a byte. The setter reverses this cast,
                // so a round trip through the setter and the getter gives back the same byte for
                // indices 0 to 127.
                retLock[0] = (byte)lb_0;
                retLock[1] = (byte)lb_1;
                retLock[2] = (byte)lb_2;
                retLock[3] = (byte)lb_3;
                retLock[4] = (byte)lb_4;
                retLock[5] = (byte)lb_5;
                retLock[6] = (byte)lb_6;
                retLock[7] = (byte)lb_7;
                retLock[8] = (byte)lb_8;
                retLock[9] = (byte)lb_9;

                retLock[10] = (byte)lb_10;
                retLock[11] = (byte)lb_11;
                retLock[12] = (byte)lb_12;
                retLock[13] = (byte)lb_13;
                retLock[14] = (byte)lb_14;
                retLock[15] = (byte)lb_15;
                retLock[16] = (byte)lb_16;
                retLock[17] = (byte)lb_17;
                retLock[18] = (byte)lb_18;
                retLock[19] = (byte)lb_19;

                retLock[20] = (byte)lb_20;
                retLock[21] = (byte)lb_21;
                retLock[22] = (byte)lb_22;
                retLock[23] = (byte)lb_23;
                retLock[24] = (byte)lb_24;
                retLock[25] = (byte)lb_25;
                retLock[26] = (byte)lb_26;
                retLock[27] = (byte)lb_27;
                retLock[28] = (byte)lb_28;
                retLock[29] = (byte)lb_29;

                // Slots 30 to 39. Each of these lines must use the same index on both sides. A
                // mismatch would silently swap blocks with no compile error.
                retLock[30] = (byte)lb_30;
                retLock[31] = (byte)lb_31;
                retLock[32] = (byte)lb_32;
                retLock[33] = (byte)lb_33;
                retLock[34] = (byte)lb_34;
                retLock[35] = (byte)lb_35;
                retLock[36] = (byte)lb_36;
                retLock[37] = (byte)lb_37;
                retLock[38] = (byte)lb_38;
                retLock[39] = (byte)lb_39;

                retLock[40] = (byte)lb_40;
                retLock[41] = (byte)lb_41;
                retLock[42] = (byte)lb_42;
                retLock[43] = (byte)lb_43;
                retLock[44] = (byte)lb_44;
                retLock[45] = (byte)lb_45;
                retLock[46] = (byte)lb_46;
                retLock[47] = (byte)lb_47;
                retLock[48] = (byte)lb_48;
                retLock[49] = (byte)lb_49;

                retLock[50] = (byte)lb_50;
                retLock[51] = (byte)lb_51;
                retLock[52] = (byte)lb_52;
                retLock[53] = (byte)lb_53;
                retLock[54] = (byte)lb_54;
                retLock[55] = (byte)lb_55;
                retLock[56] = (byte)lb_56;
                retLock[57] = (byte)lb_57;
                retLock[58] = (byte)lb_58;
                retLock[59] = (byte)lb_59;

                retLock[60] = (byte)lb_60;
                retLock[61] = (byte)lb_61;
                retLock[62] = (byte)lb_62;
                retLock[63] = (byte)lb_63;
                retLock[64] = (byte)lb_64;
                retLock[65] = (byte)lb_65;
                retLock[66] = (byte)lb_66;
                retLock[67] = (byte)lb_67;
                retLock[68] = (byte)lb_68;
                retLock[69] = (byte)lb_69;

                retLock[70] = (byte)lb_70;
                retLock[71] = (byte)lb_71;
                retLock[72] = (byte)lb_72;
                retLock[73] = (byte)lb_73;
                retLock[74] = (byte)lb_74;
                retLock[75] = (byte)lb_75;
                retLock[76] = (byte)lb_76;
                retLock[77] = (byte)lb_77;
                retLock[78] = (byte)lb_78;
                retLock[79] = (byte)lb_79;

                retLock[80] = (byte)lb_80;
                retLock[81] = (byte)lb_81;
                retLock[82] = (byte)lb_82;
                retLock[83] = (byte)lb_83;
                retLock[84] = (byte)lb_84;
                retLock[85] = (byte)lb_85;
                retLock[86] = (byte)lb_86;
                retLock[87] = (byte)lb_87;
                retLock[88] = (byte)lb_88;
                retLock[89] = (byte)lb_89;

                // Slots 90 to 99, filled from the fields of the same number.
                retLock[90] = (byte)lb_90;
                retLock[91] = (byte)lb_91;
                retLock[92] = (byte)lb_92;
                retLock[93] = (byte)lb_93;
                retLock[94] = (byte)lb_94;
                retLock[95] = (byte)lb_95;
                retLock[96] = (byte)lb_96;
                retLock[97] = (byte)lb_97;
                retLock[98] = (byte)lb_98;
                retLock[99] = (byte)lb_99;

                retLock[100] = (byte)lb_100;
                retLock[101] = (byte)lb_101;
                retLock[102] = (byte)lb_102;
                retLock[103] = (byte)lb_103;
                retLock[104] = (byte)lb_104;
                retLock[105] = (byte)lb_105;
                retLock[106] = (byte)lb_106;
                retLock[107] = (byte)lb_107;
                retLock[108] = (byte)lb_108;
                retLock[109] = (byte)lb_109;

                retLock[110] = (byte)lb_110;
                retLock[111] = (byte)lb_111;
                retLock[112] = (byte)lb_112;
                retLock[113] = (byte)lb_113;
                retLock[114] = (byte)lb_114;
                retLock[115] = (byte)lb_115;
                retLock[116] = (byte)lb_116;
                retLock[117] = (byte)lb_117;
                retLock[118] = (byte)lb_118;
                retLock[119] = (byte)lb_119;

                retLock[120] = (byte)lb_120;
                retLock[121] = (byte)lb_121;
                retLock[122] = (byte)lb_122;
                retLock[123] = (byte)lb_123;
                retLock[124] = (byte)lb_124;
                retLock[125] = (byte)lb_125;
                retLock[126] = (byte)lb_126;
                // Last assigned slot. After this line, slots 128 to 255 are still 0. Code reading
                // LockBitAll[200] always gets 0 whatever was passed to the setter.
                retLock[127] = (byte)lb_127;

                // The caller owns the returned array. getLockBitAllStatus depends on this by
                // zeroing entries in place without affecting the object.
                return retLock;
            }
            // Reads only indices 0 to 127, so the array must have at least 128 elements. Anything
            // from index 128 up is ignored, and a 256-byte array whose tail is non-zero loses that
            // tail. A null array throws NullReferenceException at value[0]. A shorter array throws
            // IndexOutOfRangeException at the first missing index, and the fields assigned before
            // it keep their new values.
            set
            {
                // The cast accepts any byte without checking, so a byte that matches no named enum
                // member is stored as an unnamed LockUnlockType value.
                this.lb_0 = (LockUnlockType)value[0];
                this.lb_1 = (LockUnlockType)value[1];
                this.lb_2 = (LockUnlockType)value[2];
                this.lb_3 = (LockUnlockType)value[3];
                this.lb_4 = (LockUnlockType)value[4];
                this.lb_5 = (LockUnlockType)value[5];
                this.lb_6 = (LockUnlockType)value[6];
                this.lb_7 = (LockUnlockType)value[7];
                this.lb_8 = (LockUnlockType)value[8];
                this.lb_9 = (LockUnlockType)value[9];

                this.lb_10 = (LockUnlockType)value[10];
                this.lb_11 = (LockUnlockType)value[11];
                this.lb_12 = (LockUnlockType)value[12];
                this.lb_13 = (LockUnlockType)value[13];
                this.lb_14 = (LockUnlockType)value[14];
                this.lb_15 = (LockUnlockType)value[15];
                this.lb_16 = (LockUnlockType)value[16];
                this.lb_17 = (LockUnlockType)value[17];
                this.lb_18 = (LockUnlockType)value[18];
                this.lb_19 = (LockUnlockType)value[19];

                this.lb_20 = (LockUnlockType)value[20];
                this.lb_21 = (LockUnlockType)value[21];
                this.lb_22 = (LockUnlockType)value[22];
                this.lb_23 = (LockUnlockType)value[23];
                this.lb_24 = (LockUnlockType)value[24];
                this.lb_25 = (LockUnlockType)value[25];
                this.lb_26 = (LockUnlockType)value[26];
                this.lb_27 = (LockUnlockType)value[27];
                this.lb_28 = (LockUnlockType)value[28];
                this.lb_29 = (LockUnlockType)value[29];

                // Blocks 30 to 39 are restored from the same indices the getter wrote them to.
                this.lb_30 = (LockUnlockType)value[30];
                this.lb_31 = (LockUnlockType)value[31];
                this.lb_32 = (LockUnlockType)value[32];
                this.lb_33 = (LockUnlockType)value[33];
                this.lb_34 = (LockUnlockType)value[34];
                this.lb_35 = (LockUnlockType)value[35];
                this.lb_36 = (LockUnlockType)value[36];
                this.lb_37 = (LockUnlockType)value[37];
                this.lb_38 = (LockUnlockType)value[38];
                this.lb_39 = (LockUnlockType)value[39];

                this.lb_40 = (LockUnlockType)value[40];
                this.lb_41 = (LockUnlockType)value[41];
                this.lb_42 = (LockUnlockType)value[42];
                this.lb_43 = (LockUnlockType)value[43];
                this.lb_44 = (LockUnlockType)value[44];
                this.lb_45 = (LockUnlockType)value[45];
                this.lb_46 = (LockUnlockType)value[46];
                this.lb_47 = (LockUnlockType)value[47];
                this.lb_48 = (LockUnlockType)value[48];
                this.lb_49 = (LockUnlockType)value[49];

                this.lb_50 = (LockUnlockType)value[50];
                this.lb_51 = (LockUnlockType)value[51];
                this.lb_52 = (LockUnlockType)value[52];
                this.lb_53 = (LockUnlockType)value[53];
                this.lb_54 = (LockUnlockType)value[54];
                this.lb_55 = (LockUnlockType)value[55];
                this.lb_56 = (LockUnlockType)value[56];
                this.lb_57 = (LockUnlockType)value[57];
                this.lb_58 = (LockUnlockType)value[58];
                this.lb_59 = (LockUnlockType)value[59];

                this.lb_60 = (LockUnlockType)value[60];
                this.lb_61 = (LockUnlockType)value[61];
                this.lb_62 = (LockUnlockType)value[62];
                this.lb_63 = (LockUnlockType)value[63];

                // Second half of the program blocks, indices 64 to 127. A short input array that
                // passes the first half and fails here leaves lb_0 to lb_63 already replaced.
                this.lb_64 = (LockUnlockType)value[64];
                this.lb_65 = (LockUnlockType)value[65];
                this.lb_66 = (LockUnlockType)value[66];
                this.lb_67 = (LockUnlockType)value[67];
                this.lb_68 = (LockUnlockType)value[68];
                this.lb_69 = (LockUnlockType)value[69];

                this.lb_70 = (LockUnlockType)value[70];
                this.lb_71 = (LockUnlockType)value[71];
                this.lb_72 = (LockUnlockType)value[72];
                this.lb_73 = (LockUnlockType)value[73];
                this.lb_74 = (LockUnlockType)value[74];
                this.lb_75 = (LockUnlockType)value[75];
                this.lb_76 = (LockUnlockType)value[76];
                this.lb_77 = (LockUnlockType)value[77];
                this.lb_78 = (LockUnlockType)value[78];
                this.lb_79 = (LockUnlockType)value[79];

                this.lb_80 = (LockUnlockType)value[80];
                this.lb_81 = (LockUnlockType)value[81];
                this.lb_82 = (LockUnlockType)value[82];
                this.lb_83 = (LockUnlockType)value[83];
                this.lb_84 = (LockUnlockType)value[84];
                this.lb_85 = (LockUnlockType)value[85];
                this.lb_86 = (LockUnlockType)value[86];
                this.lb_87 = (LockUnlockType)value[87];
                this.lb_88 = (LockUnlockType)value[88];
                this.lb_89 = (LockUnlockType)value[89];

                this.lb_90 = (LockUnlockType)value[90];
                this.lb_91 = (LockUnlockType)value[91];
                this.lb_92 = (LockUnlockType)value[92];
                this.lb_93 = (LockUnlockType)value[93];
                this.lb_94 = (LockUnlockType)value[94];
                this.lb_95 = (LockUnlockType)value[95];
                this.lb_96 = (LockUnlockType)value[96];
                this.lb_97 = (LockUnlockType)value[97];
                this.lb_98 = (LockUnlockType)value[98];
                this.lb_99 = (LockUnlockType)value[99];

                // Indices 100 to 109. Every index in this setter must match the getter's index for
                // the same field so that round trips stay exact.
                this.lb_100 = (LockUnlockType)value[100];
                this.lb_101 = (LockUnlockType)value[101];
                this.lb_102 = (LockUnlockType)value[102];
                this.lb_103 = (LockUnlockType)value[103];
                this.lb_104 = (LockUnlockType)value[104];
                this.lb_105 = (LockUnlockType)value[105];
                this.lb_106 = (LockUnlockType)value[106];
                this.lb_107 = (LockUnlockType)value[107];
                this.lb_108 = (LockUnlockType)value[108];
                this.lb_109 = (LockUnlockType)value[109];

                this.lb_110 = (LockUnlockType)value[110];
                this.lb_111 = (LockUnlockType)value[111];
                this.lb_112 = (LockUnlockType)value[112];
                this.lb_113 = (LockUnlockType)value[113];
                this.lb_114 = (LockUnlockType)value[114];
                this.lb_115 = (LockUnlockType)value[115];
                this.lb_116 = (LockUnlockType)value[116];
                this.lb_117 = (LockUnlockType)value[117];
                this.lb_118 = (LockUnlockType)value[118];
                this.lb_119 = (LockUnlockType)value[119];

                this.lb_120 = (LockUnlockType)value[120];
                this.lb_121 = (LockUnlockType)value[121];
                this.lb_122 = (LockUnlockType)value[122];
                this.lb_123 = (LockUnlockType)value[123];
                this.lb_124 = (LockUnlockType)value[124];
                this.lb_125 = (LockUnlockType)value[125];
                this.lb_126 = (LockUnlockType)value[126];
                // Last field assigned. There is no notification after the bulk update, so any
                // display bound to these properties picks up the new values only when it reads
                // them again.
                this.lb_127 = (LockUnlockType)value[127];
            }
        }

        /// <summary>
        /// 開始ブロック(ロードモードシーケンス内でのみ使用する)
        /// </summary>
        [Browsable(false)]
        public int StartBlock
        {
            // Holds whatever was last assigned, with no check against EndBlock or against 0 to
            // 255. A negative value means no lower index is zeroed by getLockBitAllStatus.
            get { return startBlock;}
            set { startBlock = value; }
        }

        /// <summary>
        /// 終了プロック(ロードモードシーケンス内でのみ使用する)
        /// </summary>
        [Browsable(false)]
        public int EndBlock
        {
            // Holds whatever was last assigned. If it is below StartBlock, getLockBitAllStatus
            // zeroes every index. For example, StartBlock 5 and EndBlock 3 give an all-zero
            // result.
            get { return endBlock; }
            set { endBlock = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lbFlg">ブロックロックビットリスト</param>
        /// <param name="stBlkAdd">ブロック先頭フラッシュ領域先頭アドレス</param>
        /// <param name="pStart">プログラム領域開始ブロック</param>
        /// <param name="pEnd">プログラム領域終了ブロック</param>
        public LockBitRenesas(byte[] lbFlg, uint[] stBlkAdd, int pStart, int pEnd)
        {
            // Rejecting null here means no property visibility or field is changed for a null flag
            // array.
            if (lbFlg == null)
            {
                throw new System.ArgumentNullException("paramID");
            }

            // The length must be exactly BLOCK_MAX (256), even though only the first 128 entries
            // are used. A 128-byte array is rejected, and so is a 300-byte one.
            if (lbFlg.Length != BLOCK_MAX)
            {
                throw new System.ArgumentException("The size of the array is illegal. ", "paramID");
            }

            // Work array that collects the flags to store. It starts all zero, so slots that the
            // loop never touches (128 to 255) stay 0.
            byte[] inser_lbFlg = new byte[lbFlg.Length];

            // Visits only blocks 0 to 127, the blocks that have a property. stBlkAdd is indexed in
            // the same loop, so it needs at least 128 elements. Otherwise the loop throws part
            // way, after some properties have already had their visibility and display name set.
            for (int i = 0; i < PROGRAM_LB_MAX; i++)
            {
                // 名称が"LB"+"No"の文字列を作成
                string name = string.Format("LB_{0}", i);
                // Builds the label from the three-digit block number and the eight-digit
                // upper-case hex address. For example, block 5 with address 0x0000A000 gives
                // "005:0000A000", which has 12 characters.
                string disp = i.ToString("000") + ":" + stBlkAdd[i].ToString("X8");
                // Inserts a space before the last four hex digits to split the address into
                // halves. The 12-character "005:0000A000" becomes "005:0000 A000". The result is
                // used only when the block is shown.
                string dispStr = disp.Insert(disp.Length - 4, " ");

                // プログラム領域が開始と終了の間の場合は、プロパティを有効に設定する
                if ((i >= pStart) && (i <= pEnd))
                {
                    // The range test is inclusive at both ends. With pStart 2 and pEnd 5, blocks
                    // 2, 3, 4 and 5 are shown and the other 124 are hidden. Each hidden block gets
                    // an empty display name, and that call uses the same name string as here.
                    SetBrowsableProperty(name, true);  // プロパティ表示属性値設定
                    SetDisplayNameValue(name, dispStr);             // プロパティ表示名称設定

                    // Only in-range blocks take their flag from the caller's array.
                    inser_lbFlg[i] = lbFlg[i];
                }
                else
                {
                    // Out-of-range blocks are hidden. If pStart is greater than pEnd, every block
                    // takes this branch.
                    SetBrowsableProperty(name, false);  // プロパティ表示属性値設定
                    SetDisplayNameValue(name, "");      // プロパティ表示名称設定

                    // The flag for a hidden block is forced to 0, whatever lbFlg holds, so its
                    // lb_n field becomes (LockUnlockType)0 once LockBitAll is assigned.
                    inser_lbFlg[i] = (byte)0;
                }
            }
            // The range is stored only after the loop finishes, so getLockBitAllStatus sees the
            // same pStart and pEnd that set visibility.
            this.StartBlock = pStart;
            this.EndBlock = pEnd;
            // Fields are written last, through the setter. It reads only indices 0 to 127 of the
            // 256-byte work array, so every block field is replaced in one pass.
            this.LockBitAll = inser_lbFlg;
        }

        /// <summary>
        /// 登録された内容をもとにプロパティを再作成する
        /// </summary>
        /// <param name="lbFlg">ブロックロックビットリスト</param>
        /// <param name="stBlkAdd">ブロック先頭フラッシュ領域先頭アドレス</param>
        /// <param name="pStart">プログラム領域開始ブロック</param>
        /// <param name="pEnd">プログラム領域終了ブロック</param>
        public void chgLockBitBlock(byte[] lbFlg, uint[] stBlkAdd, int pStart, int pEnd)
        {
            // Applies the same checks and steps as the constructor to an existing instance. It can
            // be called again whenever the range or the flags change.
            if (lbFlg == null)
            {
                throw new System.ArgumentNullException("paramID");
            }

            // The same exact-length rule as the constructor: only a 256-byte array passes.
            if (lbFlg.Length != BLOCK_MAX)
            {
                throw new System.ArgumentException("The size of the array is illegal. ", "paramID");
            }

            // A fresh zeroed work array, so nothing from an earlier call leaks into this one.
            byte[] inser_lbFlg = new byte[lbFlg.Length];

            // Every one of the 128 blocks is processed on each call, so visibility is recomputed
            // for all of them, not only the ones that changed. An exception from a short stBlkAdd
            // leaves some properties re-labelled but no lb_n field, StartBlock or EndBlock
            // changed, because those are written after the loop.
            for (int i = 0; i < PROGRAM_LB_MAX; i++)
            {
                // 名称が"LB"+"No"の文字列を作成
                string name = string.Format("LB_{0}", i);
                // Same label format as the constructor. For example, block 12 at 0x00018000
                // becomes "012:00018000".
                string disp = i.ToString("000") + ":" + stBlkAdd[i].ToString("X8");
                // The space goes before the last four digits, so "012:00018000" becomes "012:0001
                // 8000".
                string dispStr = disp.Insert(disp.Length - 4, " ");

                // プログラム領域が開始と終了の間の場合は、プロパティを有効に設定する
                if ((i >= pStart) && (i <= pEnd))
                {
                    // Blocks inside the inclusive range become visible again with a fresh label.
                    // This includes blocks that an earlier call had hidden.
                    SetBrowsableProperty(name, true);  // プロパティ表示属性値設定
                    SetDisplayNameValue(name, dispStr);             // プロパティ表示名称設定

                    // An in-range block takes the new flag from lbFlg. This replaces any value the
                    // user had edited into that property.
                    inser_lbFlg[i] = lbFlg[i];
                }
                else
                {
                    // A block that leaves the range is hidden and its label cleared.
                    SetBrowsableProperty(name, false);  // プロパティ表示属性値設定
                    SetDisplayNameValue(name, "");      // プロパティ表示名称設定

                    // The flag of a hidden block is reset to 0, so an earlier setting for a block
                    // outside the new range is discarded rather than kept.
                    inser_lbFlg[i] = (byte)0;
                }
            }
            // The new range replaces the old one and governs the next getLockBitAllStatus call.
            this.StartBlock = pStart;
            this.EndBlock = pEnd;
            // All 128 block fields are overwritten here in one bulk assignment.
            this.LockBitAll = inser_lbFlg;
        }

        /// <summary>
        /// ロックビットのステータスを返す
        /// </summary>
        /// <returns>ステータスで加工したロックビットリストを返す</returns>
        public byte[] getLockBitAllStatus()
        {
            // Gives the packed flags with everything outside the stored block range cleared.
            // Blocks set through their properties while outside the range are therefore not
            // reported.
            byte[] cmpLockBitAll;
            // The getter returns a new array, so zeroing entries below changes only this copy and
            // never the lb_n fields.
            cmpLockBitAll = this.LockBitAll;
            // Walks all 256 slots, not just the 128 program blocks, so the range test also covers
            // indices 128 to 255.
            for (int i = 0; i < cmpLockBitAll.Length; i++)
            {
                // Keeps only indices from startBlock to endBlock, inclusive. With startBlock 2 and
                // endBlock 5, indices 0 and 1 and 6 to 255 are set to 0, and 2 to 5 keep their
                // values. An endBlock of 200 keeps slots 128 to 200, but they are already 0.
                if (i < startBlock || endBlock < i)
                {
                   cmpLockBitAll[i] = (byte)0;
                }
            }
            // Always 256 bytes long, with non-zero values only inside the active range.
            return cmpLockBitAll;
        }

        #endregion
    }
}

/*
 * Holds the microcontroller supply clock, the on-chip or target clock choice and the clock
 * multiplier as properties for a property grid, and turns raw parameter bytes into those values.
 * The flow type given to a constructor then decides the flag and clock-mode decoding, which
 * properties are shown, and whether setting SupplyClock raises OnSupplyClockChanged. Multiplier
 * bytes pack an integer and a tenth in their two nibbles and become floats in
 * MultipleRateCollection. The selectable clock texts come from a SupplyOscllatorInformation built
 * from a minimum and maximum clock; display lookups and conversions go through it, and the MHz
 * helpers first round a speed onto 1, 2, 4, 6 or 8 MHz.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;
using System.Collections.ObjectModel;

namespace GarriNix.StickGangWriter.Setup
{
    using GarriNix.StickGangWriter.Setup.enumType;

    /// <summary>
    /// マイコン供給クロック周波数と逓倍率のプロパティコンポーネント
    /// </summary>
    public class SupplyOscllator : AbstractPropertyHolderBase
    {
        /// <summary>
        /// マイコン供給クロック周波数などに使うエイリアス
        /// </summary>
        private static readonly uint HINT_CLKX1_OF_6MHZ = 6000000;

        /// <summary>マイコン供給クロック周波数などに使うエイリアス</summary>
        private static readonly uint HINT_CLKX1_OF_8MHZ = 8000000;

        /// <summary>
        /// Bit mask tested against the custom flag; when that bit is set, analyzeSupplyClock makes
        /// SupplyClock read-only and analyzeOnTargetType chooses Internal.
        /// </summary>
        private static readonly byte FREQUENCY_USER_NOTENTRY = 0x02;
        /// <summary>
        /// Clock-mode value that, under FlowA, means the clock comes from the target
        /// (OnTargetType.OnTarget).
        /// </summary>
        private static readonly byte TARGET_CLOCK_MODE = 0x00;

        private string supplyClock;
        private OnTargetType onTarget;
        private string multipleRate;

        /// <summary>
        /// Source of the selectable clock texts and of text-to-clock conversion; created only by
        /// analyzeSupplyClock or InitializeSupplyOscillatorClock, so it stays null after a
        /// constructor alone.
        /// </summary>
        private SupplyOscllatorInformation supplyOscllatorInformation;
        /// <summary>
        /// Cached multipliers, filled either by analyzeMultipleRate in the byte-array constructor
        /// or lazily by MultipleRateCollection.
        /// </summary>
        private List<float> multipleRateList;

        /// <summary>
        /// Exact clock frequencies in Hz that GetInternalClockSpeedString accepts unchanged.
        /// </summary>
        private static readonly int[] gclktbl = { 1000000, 2000000, 4000000, 6000000, 8000000};

        /// <summary>
        /// Loop bound over gclktbl; it must stay equal to the table's length, or the loop reads
        /// past the table or skips entries.
        /// </summary>
        private static readonly int CLK_TABLE_COUNT = 5;

        /// <summary>
        /// RefreshProperties.All makes the grid re-read every property after an edit, so dependent
        /// rows update with the new clock.
        /// </summary>
        [TypeConverter(typeof(SupplyClockTypeConverter))]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        public string SupplyClock
        {
            get
            {
                // A null clock reads as an empty string, so the grid and the converters never see
                // null.
                if (this.supplyClock == null)
                {
                    return "";
                }

                return supplyClock;
            }
            set
            {
                this.supplyClock = value;
                // The value is stored even when unchanged, but OnSupplyClockChanged listeners are
                // notified only when this instance's flow is FlowB.
                if (this.flowType == FlowType.FlowB)
                {
                    if (this.OnSupplyClockField != null)
                    {
                        this.OnSupplyClockField(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Backing delegates for the two events below; the setters invoke them directly after a
        /// null check.
        /// </summary>
        private EventHandler OnTagetField;
        private EventHandler OnSupplyClockField;

        [RefreshProperties(RefreshProperties.All)]
        [PropertyOrder(2)]
        [DefaultValue(OnTargetType.Internal)]
        [TypeConverter(typeof(OnTargetTypeConverter))]
        public OnTargetType OnTarget
        {
            get
            {
                return onTarget;
            }
            set
            {
                // OnTagetChanged listeners are notified only when the value actually changes, so
                // assigning the same value is silent.
                if (this.onTarget != value)
                {
                    this.onTarget = value;
                    if (this.OnTagetField != null)
                    {
                        this.OnTagetField(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// 逓倍率
        /// </summary>
        [TypeConverter(typeof(MultipleRateConverter))]
        [PropertyOrder(3)]
        public string MultipleRate
        {
            get
            {
                // An unset multiplier reads as the text 0.
                if (this.multipleRate == null)
                {
                    return "0";
                }

                return this.multipleRate;
            }
            set
            {
                this.multipleRate = value;
            }
        }

        public event EventHandler OnTagetChanged
        {
            add 
            {
                // Adds the handler without a lock: it combines with the delegate last read and
                // swaps the result in only if the field still holds that delegate, retrying when
                // another thread changed it in between.
                EventHandler handler = this.OnTagetField;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnTagetField, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                // Removal uses the same compare-and-retry loop with Delegate.Remove.
                EventHandler handler = this.OnTagetField;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnTagetField, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// マイコン供給クロック周波数変更のイベントハンドラ
        /// </summary>
        public event EventHandler OnSupplyClockChanged
        {
            add
            {
                // Same lock-free add and remove loops as OnTagetChanged, applied to the
                // supply-clock delegate.
                EventHandler handler = this.OnSupplyClockField;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnSupplyClockField, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler = this.OnSupplyClockField;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnSupplyClockField, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SupplyOscllator()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="supplyClock">マイコン供給クロック</param>
        /// <param name="multipleRate">逓倍率</param>
        /// <param name="onTarget">オンチップor外部</param>
        /// <param name="flow">フロー</param>
        public SupplyOscllator(string supplyClock, string multipleRate, OnTargetType onTarget, FlowType flow)
        {
            // Fields are assigned directly, bypassing the SupplyClock and OnTarget setters, so no
            // change events fire during construction.
            this.supplyClock = supplyClock;
            this.multipleRate = multipleRate;
            this.onTarget = onTarget;
            this.flowType = flow;

            // Both properties are first marked browsable, and FlowB then hides them again, so for
            // that flow the later call wins.
            this.SetBrowsableProperty("OnTarget", true);

            this.SetBrowsableProperty("MultipleRate", true);

            if (flow == FlowType.FlowB)
            {
                this.SetBrowsableProperty("OnTarget", false);
                this.SetBrowsableProperty("MultipleRate", false);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="flowType">FLOW"A"or"E"</param>
        /// <param name="selectedSupplyClock">「マイコン供給クロック周波数」プロパティグリッド上でユーザに選択された値</param>
        /// <param name="maxSupplyClock">CLKx1(MAX)</param>
        /// <param name="minSupplyClock">CLKx1(MIN)</param>
        /// <param name="defaultSupplyClock">CLKx1(DEFAULT)</param>
        /// <param name="multipleRateArray">逓倍値設定(1) ～</param>
        /// <param name="selectedMultipleRate">「逓倍率」プロパティグリッド上でユーザに選択された値</param>
        /// <param name="onTarget">オンチップor外部情報</param>
        public SupplyOscllator(FlowType flowType, byte selectedSupplyClock, byte maxSupplyClock, byte minSupplyClock, byte defaultSupplyClock, byte[] multipleRateArray, byte selectedMultipleRate, byte onTarget, byte clockMode)
        {
            // flowType must be set before analyzeOnTargetType, which branches on it; the onTarget
            // byte is decoded there as the custom flag.
            this.flowType = flowType;
            this.analyzeOnTargetType(onTarget, clockMode);
            this.analyzeMultipleRate(multipleRateArray, selectedMultipleRate);
        }


        /// <summary>
        /// マイコン供給クロックを解析する
        /// </summary>
        private void analyzeSupplyClock(SupplyOscllatorParameter parameter)
        {
            // Under FlowA, the 0x02 custom flag makes SupplyClock read-only and leaves the clock
            // unset; target clock mode stores CLKx1 as text directly; any other mode first builds
            // the range from the parameter's minimum and maximum, so the selectable texts exist
            // before the value is assigned.
            if (parameter.FlowType == FlowType.FlowA)
            {
                if ((parameter.CustomFlag & FREQUENCY_USER_NOTENTRY) == FREQUENCY_USER_NOTENTRY)
                {
                    this.SetReadOnlyProperty("SupplyClock", true);
                    return;
                }
                else if (parameter.ClockMode == TARGET_CLOCK_MODE)
                {
                    //Target入力
                    this.supplyClock = parameter.CLKx1.ToString();
                }
                else
                {
                    //外部クロック(範囲指定)
                    this.supplyOscllatorInformation = new SupplyOscllatorInformation();
                    this.supplyOscllatorInformation.Initialize(parameter.MinSupplyClock, parameter.MaxSupplyClock);
                    // Assigned through the setter, which raises OnSupplyClockChanged only if this
                    // instance's flowType is FlowB, whatever parameter.FlowType holds.
                    this.SupplyClock = parameter.CLKx1.ToString();
                }
            }
            else if (parameter.FlowType == FlowType.FlowB)
            {
                // パラメータに
                //[TIP]11.700 Setting Supply Clock
                // The value of the supply clock must be lower than 6,000 Kbps.
                //The value of the supply clock must be lower than 8,000 Kbps.
                //と記述があるが使用する値は共通なので6MHz, 8MHzを使いまわす。

                supplyOscllatorInformation = new SupplyOscllatorInformation();
                // FlowB fixes the range to 6 MHz through 8 MHz instead of taking limits from the
                // parameter; other flows leave both the clock and the range untouched.
                supplyOscllatorInformation.Initialize(SupplyOscllator.HINT_CLKX1_OF_6MHZ, HINT_CLKX1_OF_8MHZ);

                this.SupplyClock = parameter.CLKx1.ToString();
            }
        }

        /// <summary>
        /// 逓倍率ゲッタ
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<float> MultipleRateCollection
        {
            get
            {
                // Built once and cached; later reads return a new read-only view over the same
                // list.
                if (this.multipleRateList == null)
                {
                    this.multipleRateList = new List<float>();

                    // FlowE reads multiplier bytes from the PropertyHolderNecelFlowE singleton and
                    // every other flow from the PropertyHolderNECEL singleton, so the values
                    // depend on that holder's parameterFile at the time of the first read.
                    if (this.flowType == FlowType.FlowE)//NECFlowE
                    {
                        foreach (byte rate in PropertyHolderNecelFlowE.Instance.parameterFile.Multi)
                        {
                            //empty
                            if (rate == 0)
                            {
                                // A zero byte is an unused slot and produces no entry.
                                continue;
                            }

                            if ((rate & 0xFF) == 0)
                            {
                                continue;
                            }

                            byte H = rate;
                            byte L = rate;

                            // Splits the byte into digit strings. For 0x25, H is 2 and L is 5,
                            // so the text "2.5" gives
                            // 2.5.
                            H = (byte)(H >> 4);
                            L = (byte)(L & 0x0F);

                            string letter = string.Format("{0}.{1}", H, L);

                            float v = (float)Double.Parse(letter);

                            multipleRateList.Add(v);
                        }
                    }
                    else
                    {
                        foreach (byte rate in PropertyHolderNECEL.Instance.parameterFile.Multi)
                        {
                            //empty
                            if (rate == 0)
                            {
                                continue;
                            }

                            if ((rate & 0xFF) == 0)
                            {
                                continue;
                            }

                            byte H = rate;
                            byte L = rate;

                            // Same nibble split as the FlowE branch: 0x13 gives the text 1.3 and
                            // the value 1.3.
                            H = (byte)(H >> 4);
                            L = (byte)(L & 0x0F);

                            string letter = string.Format("{0}.{1}", H, L);

                            float v = (float)Double.Parse(letter);

                            multipleRateList.Add(v);
                        }
                    }
                }

                return new ReadOnlyCollection<float>(this.multipleRateList);
            }
        }

        /// <summary>
        /// 逓倍率を複合
        /// </summary>
        /// <param name="multipleRateArray"></param>
        /// <param name="selectedMultipleRate"></param>
        private void analyzeMultipleRate(byte[] multipleRateArray, byte selectedMultipleRate)
        {
            // Replaces any cached list, so MultipleRateCollection returns these values and never
            // reloads from a holder singleton.
            this.multipleRateList = new List<float>();

            foreach (byte rate in multipleRateArray)
            {
                // Zero bytes are unused slots; for the bytes 0x10, 0x15 and 0x00 the list becomes
                // 1.0 and 1.5.
                if (rate != 0)
                {
                    this.multipleRateList.Add(convertTo(rate));
                }
            }

            //カスタムフラグの解析
            //多倍率設定（1）～（20）には、システムが提供可能とする多倍率設定値を、
            //以下の例にしたがい、8ビットバイナリで1個ずつ入力する。
            //先頭の（1）から順に、上位4ビットと下位4ビットの値とする。
            //o 4ビットの値は基本殿付率（1）の値を表し、（1）～（9）を有効
            //　とする。
            //o 未使用の設定値は未設定とは（0）とにする。
            //o 多倍率設定値は昇順で設定する。
            this.multipleRate = selectedMultipleRate.ToString("F1");
        }

        private static float convertTo(byte byteValue)
        {
            // The high nibble is the integer part and the low nibble the tenths. For 0x25 the result is 2.5.
            float H = (byteValue & 0xF0) >> 4;
            float L = (byteValue & 0x0F);
            // L is a float, so L / 10 keeps the tenth instead of truncating it to zero.
            return H + L / 10;
        }

        /// <summary>
        /// Set only by the two parameterised constructors; the parameterless one leaves the enum's
        /// default value.
        /// </summary>
        private FlowType flowType;

        /// <summary>
        /// 本プロパティはプロパティ定義上はpublicだが、GUIには表示しない。
        /// </summary>
        [Browsable(false)]
        public FlowType FlowType
        {
            get {
                return this.flowType; 
            }
        }

        /// <summary>
        /// オンチップor外部を解析する
        /// </summary>
        /// <param name="customFlag">カスタムフラグ</param>
        /// <param name="clockMode">クロックモード</param>
        private void analyzeOnTargetType(byte customFlag, byte clockMode)
        {
            // FlowA gives Internal when the 0x02 flag bit is set, OnTarget when the clock mode is
            // 0, and Internal otherwise; FlowB is always Internal; FlowC and FlowD give Internal
            // with the flag bit and OnTarget without it. For example, a custom flag of 0x03 under
            // FlowC gives 0x03 & 0x02 = 0x02, so Internal.
            if (this.flowType == FlowType.FlowA)
            {
                if ((customFlag & FREQUENCY_USER_NOTENTRY) == FREQUENCY_USER_NOTENTRY)
                {
                    this.onTarget = OnTargetType.Internal;
                }
                else if (clockMode == TARGET_CLOCK_MODE)
                {
                    //Target入力
                    this.onTarget = OnTargetType.OnTarget;
                }
                else
                {
                    //外部クロック(範囲指定)
                    this.onTarget = OnTargetType.Internal;
                }
            }
            else if (this.flowType == FlowType.FlowB)
            {
                //入力不可
                this.onTarget = OnTargetType.Internal;
            }
            else if (this.flowType == FlowType.FlowC || this.flowType == FlowType.FlowD)
            {
                if ((customFlag & FREQUENCY_USER_NOTENTRY) == FREQUENCY_USER_NOTENTRY)
                {
                    this.onTarget = OnTargetType.Internal;
                }
                else
                {
                    this.onTarget = OnTargetType.OnTarget;
                }
            }
            else
            {
                // Any other flow, FlowE and FlowF included, stops construction with this
                // exception.
                throw new ArgumentException("Analytical failure");
            }
        }

        /// <summary>
        /// SupplyOscillatorInformationの最小・最大クロックを指定する
        /// </summary>
        /// <param name="minClock"></param>
        /// <param name="maxClock"></param>
        public void InitializeSupplyOscillatorClock(uint minClock, uint maxClock)
        {
            // Creates the range holder on first use and re-initialises the existing one with the
            // new limits on later calls.
            if (this.supplyOscllatorInformation == null)
            {
                this.supplyOscllatorInformation = new SupplyOscllatorInformation();
            }
            this.supplyOscllatorInformation.Initialize(minClock, maxClock);
        }

        #region プロパティ表示用文字列取得系

        /// <summary>
        /// 表示用の文字列を取得する
        /// </summary>
        /// <param name="speed">逓倍率。1000000=1.0,2720000=2.72</param>
        /// <returns>マッピングしている値</returns>
        public string GetDisplayString(uint speed)
        {
            string str = "";

            try
            {
                // With no range holder, or when its lookup throws ArgumentException, the result is
                // an empty string.
                if (supplyOscllatorInformation != null)
                {
                    str = supplyOscllatorInformation.GetDisplayString(speed);
                }
            }
            catch (ArgumentException)
            {
            }

            return str;
        }

        /// <summary>
        /// 内蔵クロックを指定した場合のオペレートフリークエンシを指定された速度に最も近い値に設定する
        /// </summary>
        /// <param name="speed">設定する速度</param>
        /// <returns>文字列</returns>
        public string GetInternalClockSpeedString(uint speed ,uint speed_max)
        {
            int srv = 0;
            // Looks for an exact match in gclktbl, and any speed not in the table is replaced by
            // speed_max before rounding. For speed 3,000,000 with speed_max 8,000,000 there is no
            // match, so the text for 8,000,000 is returned; 4,000,000 matches and stays 4,000,000.
            for (; srv < CLK_TABLE_COUNT; srv++)
            {
                if (gclktbl[srv] == speed)
                {
                    break;
                }
            }
            if (srv >= CLK_TABLE_COUNT) speed = speed_max;//プロパティの出るように最近値を修正
            return GetRoundMHz(speed);
        }

        /// <summary>
        /// 表示用の文字列を取得する
        /// </summary>
        /// <param name="speed">逓倍率。1000000=1.0,2720000=2.72</param>
        /// <returns>マッピングしている値</returns>
        public string GetRoundMHz(uint speed)
        {
            string str = "";

            // Rounds down into the 1, 2, 4 and 6 MHz buckets and caps anything above 8 MHz at 8
            // MHz; exactly 8,000,000 and anything below 1,000,000 pass unchanged. For 5,500,000
            // the lookup uses 4,000,000; for 9,000,000 it uses 8,000,000.
            if (speed >= 1000000 && speed < 2000000)//センター付近を設定
            {
                speed = 1000000;
            }
            else if (speed >= 2000000 && speed < 4000000)//センター付近を設定
            {
                speed = 2000000;
            }
            else if (speed >= 4000000 && speed < 6000000)//センター付近を設定
            {
                speed = 4000000;
            }
            else if (speed >= 6000000 && speed < 8000000)//センター付近を設定
            {
                speed = 6000000;
            }
            else if (speed > 8000000)
            {
                speed = 8000000;
            }

            str = this.GetDisplayString(speed);

            return str;
        }

        /// <summary>
        /// 取りえる候補を取得する
        /// </summary>
        /// <returns>IEnumerableを返す</returns>
        [Browsable(false)]
        public ReadOnlyCollection<string> DisplayStringCollection
        {
            get
            {
                // Needs the range holder to exist; without a prior InitializeSupplyOscillatorClock
                // or analyzeSupplyClock, this read throws NullReferenceException.
                return this.supplyOscllatorInformation.DisplayStringCollection;
            }
        }
        /// <summary>
        /// 表示用文字列を変換する
        /// </summary>
        /// <param name="displayString">ユーザが選択した表示用文字列</param>
        /// <returns>文字列を返す</returns>
        public SupplyOscillatorClock ConvertTo(string displayString)
        {
            // Has the same precondition as DisplayStringCollection and maps the text the user
            // picked back to a SupplyOscillatorClock.
            return this.supplyOscllatorInformation.ConvertTo(displayString);
        }

        #endregion
    }

}

/*
 * Keeps the serial clock speeds a target device allows and maps between SerialClockSpeed members,
 * their numeric values and their on-screen strings. Initialize must run first: it fills the list
 * with every enum member whose numeric value lies within the given range, and
 * DisplayStringCollection turns that list into strings for display. ConvertTo and
 * GetDisplayString(uint) go the other way, looking up a member by string or by number across the
 * whole enum and throwing ArgumentException when none matches. The four speed properties are plain
 * stored values that Initialize neither reads nor sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// シリアルクロック速度に関する情報を保持するクラス。
    /// </summary>
    class SerialClockSpeedInformation : AbstractTransferSpeedBase
    {
        List<SerialClockSpeed> serialClockSpeedList;
        uint defaultSpeed;
        uint minSpeed;
        uint maxSpeed;
        uint selectedSpeed;

        /// <summary>
        /// オブジェクトを生成する。
        /// </summary>
        public SerialClockSpeedInformation()
        {
            serialClockSpeedList = new List<SerialClockSpeed>();
        }

        /// <summary>
        /// 画面表示文字列に相当するSerialClockSpeed型の値を供給する。
        /// </summary>
        /// <param name="displayString">画面表示文字列</param>
        /// <returns>SerialClockSpeed型の値</returns>
        public SerialClockSpeed ConvertTo(string displayString)
        {
            // The starting value is only a placeholder; isExist decides the outcome, so an
            // unmatched string throws instead of returning it.
            SerialClockSpeed ret = SerialClockSpeed.Sck40Kz;
            bool isExist = false;

            // The search covers every enum member, not only those kept by Initialize, so a string
            // for a speed outside the device range still converts.
            foreach (SerialClockSpeed i in Enum.GetValues(typeof(SerialClockSpeed)))
            {
                string text = GetDisplayString(i);
                
                 if (displayString == text)
                {
                    ret = i;
                    isExist = true;
                    break;
                }                
            }

            if (isExist == false)
            {
                throw new ArgumentException("The corresponding field is not found.");
            }

            return ret;
        }

        /// <summary>
        /// 初期化する。
        /// </summary>
        /// <param name="minSpeed">転送速度最小値</param>
        /// <param name="maxSpeed">転送速度最大値</param>
        public void Initialize(uint minSpeed, uint maxSpeed)
        {
            System.Collections.IEnumerator enumerator
                = Enum.GetValues(typeof(SerialClockSpeed)).GetEnumerator();

            // Clearing first lets Initialize be called again with a new range without keeping
            // members from the previous call.
            if (serialClockSpeedList != null)
            {
                serialClockSpeedList.Clear();
            }

            while (enumerator.MoveNext())
            {
                uint val = (uint)enumerator.Current;
                // Both bounds are inclusive: with minSpeed 100 and maxSpeed 500, members valued
                // 100 and 500 are kept, while a range where minSpeed exceeds maxSpeed keeps
                // nothing.
                if ((minSpeed <= val) && (maxSpeed >= val))
                {
                    serialClockSpeedList.Add((SerialClockSpeed)enumerator.Current);
                }
            }

            // Sort uses the default enum comparison, which orders members by numeric value, so the
            // display list runs from the lowest value to the highest.
            serialClockSpeedList.Sort();
        }	
		
        /// <summary>
        /// デフォルトのシリアルクロック速度を供給する。
        /// </summary>
        public override uint DefaultSpeed
        {
            get
            {
                return this.defaultSpeed;
            }
            set
            {
                this.defaultSpeed = value;
            }
        }

        /// <summary>
        /// 対象デバイスに設定可能な最小のシリアルクロック速度を供給する。
        /// </summary>
        public override uint MinSpped
        {
            get
            {
                return this.minSpeed;
            }
            set
            {
                this.minSpeed = value;
            }
        }

        /// <summary>
        /// 対象デバイスに設定可能な最大のシリアルクロック速度を供給する。
        /// </summary>
        public override uint MaxSpeed
        {
            get
            {
                return this.maxSpeed;
            }
            set
            {
                this.maxSpeed = value;
            }
        }

        /// <summary>
        /// 現在のシリアルクロック速度を供給する。
        /// </summary>
        public override uint SelectedSpeed
        {
            get
            {
                return this.selectedSpeed;
            }
            set
            {
                this.selectedSpeed = value;
            }
        }        

        /// <summary>
        /// 画面表示文字列の集合。
        /// </summary>
        public override ReadOnlyCollection<string> DisplayStringCollection
        {
            get
            {
                // A new list is built on each read, in the sorted order of serialClockSpeedList;
                // before Initialize runs it is empty.
                List<string> ret = new List<string>();

                foreach (SerialClockSpeed i in serialClockSpeedList)
                {
                    ret.Add(GetDisplayString(i));                                        
                }

                return new ReadOnlyCollection<string>(ret);
            }
        }

        /// <summary>
        /// シリアルクロック速度に対応する画面表示文字列を供給する。
        /// </summary>
        /// <param name="speed">シリアルクロック速度</param>
        public override string GetDisplayString(uint speed)
        {
            string ret = string.Empty;
            bool isExist = false;

            foreach (SerialClockSpeed i in Enum.GetValues(typeof(SerialClockSpeed)))
            {
                uint value = (uint)i;

                // The argument is compared with each member's numeric value, and the matching
                // member's text comes from the SerialClockSpeed overload, so this works for any
                // value defined in the enum, whether inside the device range or not.
                if (value == speed)
                {
                    ret = (GetDisplayString(i));
                    isExist = true;
                    break;
                }
            }
            if (isExist == false)
            {
                throw new ArgumentException("The display character string corresponding to the argument doesn't exist.");
            }

            return ret;
        }
    }
}

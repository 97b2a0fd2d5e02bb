/*
 * Converts a table of raw SG2 timing parameters into a packed byte block. GetParameterBlock copies
 * the uint source table and seeds slots 91 to 98 from fixed source slots. It then passes most
 * slots through Prm2SetPTBL, choosing for each slot whether to leave it, scale it by the clock in
 * MHz or encode it as is, and which clock to use, depending on flow and multiFix. Prm2SetPTBL
 * fills a fresh Sg2Time through GetSg2TimeValue, which picks a Time/Ctl pair by magnitude and a
 * Cmp count; ToByteArray packs these into four bytes that are read back as one uint. The finished
 * uints are laid out four bytes each in the returned array.
 */
using System;
using System.Text;

namespace GarriNix.StickGangWriter.Setup {
	/// <summary>Provides a means to manage SG2 time data.</summary>
	/// <remarks><para>This management means treatment of 4 bytes Tim/Ctl/Cmp data of SG2.</para></remarks>
	/// <threadsafety static="true" instance="false"/>
	/// <seealso cref="System.Object"/>
	internal class Sg2Time {
		/// <summary>
		/// Written as the first packed byte; GetSg2TimeValue sets it to 2, 3 or 16 depending on the
		/// range of the input.
		/// </summary>
		private byte time;
		/// <summary>
		/// Written as the second packed byte; GetSg2TimeValue sets it to 4 through 7, or to 0 in
		/// its largest range.
		/// </summary>
		private byte ctl;
		/// <summary>
		/// Written little-endian as the third and fourth bytes by ToByteArray.
		/// </summary>
		private ushort cmp;

		/// <summary>Gets or sets the parameter of time.</summary>
		/// <threadsafety static="true" instance="false"/>
		/// <value>This system-depending parameter has a range of the value of <c>Byte</c>.</value>
		public byte Time {
			get {
				return this.time;
			}
			set {
				this.time = value;
			}
		}

		/// <summary>Gets or sets the criterion clock of time count.</summary>
		/// <threadsafety static="true" instance="false"/>
		/// <value>This system-depending parameter has a range of the value of <c>Byte</c>.</value>
		public byte Ctl {
			get {
				return this.ctl;
			}
			set {
				this.ctl = value;
			}
		}

		/// <summary>Gets or sets the counter value of time.</summary>
		/// <threadsafety static="true" instance="false"/>
		/// <value>This system-depending parameter has a range of the value of <c>UInt16</c>.</value>
		public ushort Cmp {
			get {
				return this.cmp;
			}
			set {
				this.cmp = value;
			}
		}

		#region constructor

		/// <summary>
		/// GetSg2TimeValue assigns all three fields in every branch, so these zeros only show if an
		/// instance is packed without passing through it.
		/// </summary>
		internal Sg2Time() {
			this.time = 0;
			this.ctl = 0;
			this.cmp = 0;
		}

		#endregion constructor

		#region static method

		/// <summary>Gets the parameter block including the specified condition.</summary>
		/// <param name="sourceData">The parameter block which is the source of parameter block.</param>
		/// <param name="argFrequency">The TAU of SG2 (extrapolation will be in 0Hz).</param>
		/// <param name="baudrate">The transfer bot rate.</param>
		/// <param name="multipleRate">The value by which the inherent TAU of SG2 is multiplied.</param>
		/// <param name="flow">Type of transmission flow control</param>
		/// <param name="resetTimeNanoSec">The time that setting reset signal sent from SG2 in <c>nano seconds</c>.</param>
		/// <param name="delayTimeNanoSec">The wait time to send ACK after reception of LPF in <c>nano seconds</c>.</param>
		/// <param name="multiFix">Time setting mode Quick flag</param>
		/// <returns>Parameter block including the specified condition.</returns>
		public static byte[] GetParameterBlock(uint[] sourceData, uint argFrequency, uint baudrate, double multipleRate, FlowType flow, uint resetTimeNanoSec, uint delayTimeNanoSec, bool multiFix) {
			// A zero or negative rate is taken as 1, so frq then equals argFrequency instead of
			// collapsing to zero. For example, a rate of 2.5 with argFrequency 8,000,000 gives frq
			// 20,000,000.
			if(multipleRate <= 0) {
				multipleRate = 1;
			}

			// Nanoseconds become whole microseconds by integer division, so 1,999 ns gives 1 and
			// anything under 1,000 ns adds nothing.
			uint uiResetTime = resetTimeNanoSec/1000;
			uint uiAckTime = delayTimeNanoSec/1000;

			// The double product is truncated to uint; this multiplied clock is used for the
			// Flow-E and multiFix paths below.
			uint frq = (uint)(argFrequency * multipleRate);
			
			// The whole source table is copied, so slots not rewritten below, including any at
			// index 99 or above, pass into the output unchanged. The caller's array is never
			// written.
			uint[] uiPrmBlk = new uint[sourceData.Length];
			for(int i = 0; i < sourceData.Length; i++) {
				uiPrmBlk[i] = sourceData[i];
			}
			// Slots 91 to 98 are reseeded before conversion, so sourceData must hold at least 99
			// entries. The original value of slot 91 survives only as the seed of both 97 and 98.
			uiPrmBlk[91] = sourceData[5];
			uiPrmBlk[92] = sourceData[6];
			uiPrmBlk[93] = sourceData[7];
			uiPrmBlk[94] = sourceData[8];
			uiPrmBlk[95] = sourceData[77];
			uiPrmBlk[96] = sourceData[78];
			uiPrmBlk[97] = sourceData[91];
			uiPrmBlk[98] = sourceData[91];

			uint uiChkFreq;
			// This repeats the frq computation, so uiChkFreq always equals frq. Slots 0 to 61 and
			// 64 to 79 are all converted against this multiplied clock.
			uiChkFreq = (uint)(argFrequency * multipleRate);

			// Each slot is rewritten from its own raw value. DIVIDE_BY_FX scales it by the clock,
			// the true flag adds the baud-dependent AddTimeVal extra, and NO_CALCLRATE leaves it
			// unchanged. Slots 62 and 63 are skipped here and set further down.
			uiPrmBlk[0] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[0], flow);
			uiPrmBlk[1] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[1], flow);
			uiPrmBlk[2] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[2], flow);
			uiPrmBlk[3] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[3], flow);
			uiPrmBlk[4] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[4], flow);
			uiPrmBlk[5] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[5], flow);
			uiPrmBlk[6] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[6], flow);
			uiPrmBlk[7] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[7], flow);
			uiPrmBlk[8] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[8], flow);
			uiPrmBlk[9] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[9], flow);
			uiPrmBlk[10] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[10], flow);
			uiPrmBlk[11] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[11], flow);
			uiPrmBlk[12] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[12], flow);
			uiPrmBlk[13] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[13], flow);
			uiPrmBlk[14] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[14], flow);
			uiPrmBlk[15] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[15], flow);
			uiPrmBlk[16] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[16], flow);
			uiPrmBlk[17] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[17], flow);
			uiPrmBlk[18] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[18], flow);
			uiPrmBlk[19] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[19], flow);
			uiPrmBlk[20] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[20], flow);
			uiPrmBlk[21] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[21], flow);
			uiPrmBlk[22] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[22], flow);
			uiPrmBlk[23] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[23], flow);
			uiPrmBlk[24] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[24], flow);
			uiPrmBlk[25] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[25], flow);
			uiPrmBlk[26] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[26], flow);
			uiPrmBlk[27] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[27], flow);
			uiPrmBlk[28] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[28], flow);
			uiPrmBlk[29] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[29], flow);
			uiPrmBlk[30] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[30], flow);
			uiPrmBlk[31] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[31], flow);
			uiPrmBlk[32] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[32], flow);
			uiPrmBlk[33] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[33], flow);
			uiPrmBlk[34] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[34], flow);
			uiPrmBlk[35] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[35], flow);
			uiPrmBlk[36] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[36], flow);
			uiPrmBlk[37] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[37], flow);
			uiPrmBlk[38] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[38], flow);
			uiPrmBlk[39] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[39], flow);
			uiPrmBlk[40] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[40], flow);
			uiPrmBlk[41] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[41], flow);
			uiPrmBlk[42] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[42], flow);
			uiPrmBlk[43] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[43], flow);
			uiPrmBlk[44] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[44], flow);
			uiPrmBlk[45] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[45], flow);
			uiPrmBlk[46] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[46], flow);
			uiPrmBlk[47] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[47], flow);
			uiPrmBlk[48] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[48], flow);
			uiPrmBlk[49] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[49], flow);
			uiPrmBlk[50] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[50], flow);
			uiPrmBlk[51] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[51], flow);
			uiPrmBlk[52] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[52], flow);
			uiPrmBlk[53] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[53], flow);
			uiPrmBlk[54] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[54], flow);
			uiPrmBlk[55] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[55], flow);
			uiPrmBlk[56] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[56], flow);
			uiPrmBlk[57] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[57], flow);
			uiPrmBlk[58] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[58], flow);
			uiPrmBlk[59] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[59], flow);
			uiPrmBlk[60] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[60], flow);
			uiPrmBlk[61] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[61], flow);
			uiPrmBlk[64] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[64], flow);
			uiPrmBlk[65] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[65], flow);
			uiPrmBlk[66] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[66], flow);
			uiPrmBlk[67] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[67], flow);
			uiPrmBlk[68] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[68], flow);
			uiPrmBlk[69] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[69], flow);
			uiPrmBlk[70] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[70], flow);
			uiPrmBlk[71] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[71], flow);
			uiPrmBlk[72] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[72], flow);
			uiPrmBlk[73] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[73], flow);
			uiPrmBlk[74] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[74], flow);
			uiPrmBlk[75] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[75], flow);
			uiPrmBlk[76] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[76], flow);
			uiPrmBlk[77] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[77], flow);
			uiPrmBlk[78] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[78], flow);
			uiPrmBlk[79] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[79], flow);
			// Reset signal time
			if(flow == FlowType.FlowB) {
				// Flow-B adds the reset time to slot 80 and leaves 81 as stored, while every other
				// flow does the reverse. AS_IS ignores the clock, so the sum in microseconds goes
				// straight to GetSg2TimeValue.
				uiPrmBlk[80] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[80] + uiResetTime, flow);
				uiPrmBlk[81] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[81], flow);
			} else {
				uiPrmBlk[80] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[80], flow);
				uiPrmBlk[81] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[81] + uiResetTime, flow);
			}

			// ACK delay time
			if(flow == FlowType.FlowF) {
				// Flow-F adds the ACK wait in microseconds without scaling, and Prm2SetPTBL does
				// not divide for Flow-F, so the sum is encoded as it stands.
				uiPrmBlk[82] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[82] + uiAckTime, flow);
			} else if(flow == FlowType.FlowE) {
				// The wait is turned into counts using the whole MHz of frq, then Prm2SetPTBL
				// divides the sum by the exact MHz. With 5,000 ns and frq 20,000,000 this adds 5 ×
				// 20 = 100 before the division by 20.
				uiPrmBlk[82] = Prm2SetPTBL(uiChkFreq, baudrate, 
					Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[82] + uiAckTime*(frq/1000000), flow);
			} else {
				// For the remaining flows, multiFix picks the clock: frq when set, otherwise the
				// unmultiplied argFrequency, used both for the added counts and for the division.
				// Flow-B lands here too, but Prm2SetPTBL skips the division for it, so only the
				// added counts depend on the clock.
				if(multiFix) {
					uiPrmBlk[82] = Prm2SetPTBL(uiChkFreq, baudrate, 
						Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[82] + uiAckTime*(frq/1000000), flow);
				} else {
					uiPrmBlk[82] = Prm2SetPTBL(argFrequency, baudrate, 
						Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[82] + uiAckTime*(argFrequency/1000000), flow);
				}
			}

			// Slots 83 to 85 and 90 are encoded directly from their raw values, and slot 88 passes
			// through. Slots 86, 87 and 89 wait for the multiFix branch.
			uiPrmBlk[83] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[83], flow);
			uiPrmBlk[84] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[84], flow);
			uiPrmBlk[85] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[85], flow);

			uiPrmBlk[88] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.NO_CALCLRATE, false, uiPrmBlk[88], flow);
			uiPrmBlk[90] = Prm2SetPTBL(uiChkFreq, baudrate, Sg2TimeCalcType.AS_IS, false, uiPrmBlk[90], flow);
			// Flow-E converts the seeded copies of slots 91–96 with the multiplied clock.
			if(flow != FlowType.FlowE) {
				// Outside Flow-E these six slots scale by argFrequency, not by the multiplied
				// clock used for slots 0 to 79.
				uiPrmBlk[91] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[91], flow);
				uiPrmBlk[92] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[92], flow);
				uiPrmBlk[93] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[93], flow);
				uiPrmBlk[94] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[94], flow);
				uiPrmBlk[95] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[95], flow);
				uiPrmBlk[96] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[96], flow);
			} else {
				uiPrmBlk[91] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[91], flow);
				uiPrmBlk[92] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[92], flow);
				uiPrmBlk[93] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[93], flow);
				uiPrmBlk[94] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[94], flow);
				uiPrmBlk[95] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[95], flow);
				uiPrmBlk[96] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[96], flow);
			}

			// In multiFix mode, slots 91 to 96 are replaced by the already converted slots 5 to 8,
			// 77 and 78, so the conversions just done for them do not reach the output. Slots 97
			// and 98 both get the seeded source slot 91 converted with frq.
			if(multiFix) {
				uiPrmBlk[91] = uiPrmBlk[5];
				uiPrmBlk[92] = uiPrmBlk[6];
				uiPrmBlk[97]= uiPrmBlk[98] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[97], flow);
				uiPrmBlk[93] = uiPrmBlk[7];
				uiPrmBlk[94] = uiPrmBlk[8];
				uiPrmBlk[95] = uiPrmBlk[77];
				uiPrmBlk[96] = uiPrmBlk[78];
				// In this mode slots 62, 63, 86, 87 and 89 use the multiplied clock for every
				// flow, and only 63 gets the AddTimeVal extra.
				uiPrmBlk[62] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[62], flow);
				uiPrmBlk[63] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[63], flow);
				uiPrmBlk[86] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[86], flow);
				uiPrmBlk[87] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[87], flow);
				uiPrmBlk[89] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[89], flow);
			} else {
				// Slot 97 always uses the multiplied clock. For Flow-E, slot 98 is computed from
				// its own seeded value with the multiplied clock.
				uiPrmBlk[97] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[97], flow);
				// Outside multiFix, Flow-E keeps using frq, so 98 ends up equal to 97 because both
				// start from the same seed and the same clock. Other flows fall back to
				// argFrequency for 98, 62, 63, 86, 87 and 89.
				if(flow == FlowType.FlowE) {
					uiPrmBlk[98] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[98], flow);
					uiPrmBlk[62] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[62], flow);
					uiPrmBlk[63] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[63], flow);
					uiPrmBlk[86] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[86], flow);
					uiPrmBlk[87] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[87], flow);
					uiPrmBlk[89] = Prm2SetPTBL(frq, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[89], flow);
				} else {
					uiPrmBlk[98] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[98], flow);
					uiPrmBlk[62] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[62], flow);
					uiPrmBlk[63] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, true, uiPrmBlk[63], flow);
					uiPrmBlk[86] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[86], flow);
					uiPrmBlk[87] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[87], flow);
					uiPrmBlk[89] = Prm2SetPTBL(argFrequency, baudrate, Sg2TimeCalcType.DIVIDE_BY_FX, false, uiPrmBlk[89], flow);
				}
			}

			// Each uint takes four bytes at offset i × 4 in machine byte order. Prm2SetPTBL built
			// its result with BitConverter in that same order, so a converted slot comes out as
			// Time, Ctl, Cmp low byte, Cmp high byte.
			byte[] paramBlock = new byte[sourceData.Length * 4];
			byte[] buf;
			for(int i = 0; i < sourceData.Length; i++) {
				buf = BitConverter.GetBytes(uiPrmBlk[i]);
				Array.Copy(buf, 0, paramBlock, i * 4, 4);
			}

			// return the byte-array of parameter block
			return paramBlock;
		}

		/// <summary>Gets the SG2 time value.</summary>
		/// <param name="timeValue">Time value.</param>
		/// <param name="sg2time">The time which is set.</param>
		public static void GetSg2TimeValue(float timeValue, Sg2Time sg2time) {
			// The branches pick a Time/Ctl pair by magnitude and divide by a power of two that
			// grows with the range. For example, 100,000 falls in the second range and gives Ctl 5
			// with Cmp 50,000, while 700,000 gives Time 3, Ctl 6 and Cmp 43,750.
			if (timeValue <= 65536) {
				sg2time.Time = 2;
				sg2time.Ctl = 4;
				sg2time.Cmp = (ushort)timeValue;
			} else if (timeValue > 65536 && timeValue <= 131072) {
				sg2time.Time = 2;
				sg2time.Ctl = 5;
				sg2time.Cmp = (ushort)(timeValue / 2);

			} else if (timeValue > 131072 && timeValue <= 262144) {
				sg2time.Time = 2;
				sg2time.Ctl = 6;
				sg2time.Cmp = (ushort)(timeValue / 4);

			} else if (timeValue > 262144 && timeValue <= 524288) {
				sg2time.Time = 2;
				sg2time.Ctl = 7;
				sg2time.Cmp = (ushort)(timeValue / 8);

			} else if (timeValue > 524288 && timeValue <= 1048576) {
				sg2time.Time = 3;
				sg2time.Ctl = 6;
				sg2time.Cmp = (ushort)(timeValue / 16);

			} else if (timeValue > 1048576 && timeValue <= 2097152) {
				sg2time.Time = 3;
				sg2time.Ctl = 7;
				sg2time.Cmp = (ushort)(timeValue / 32);

			} else {
				// Above 2,097,152 the value is divided by 250,000 instead. For example, 3,000,000
				// gives Cmp 12 with Time 16 and Ctl 0, and the cast drops any remainder.
				sg2time.Time = 16;
				sg2time.Ctl = 0;
				sg2time.Cmp = (ushort)(timeValue / 250000);
				if(sg2time.Cmp > 65534) {	// max COUNT 
					sg2time.Cmp = 65534;
				}
			}

		}

		/// <summary>
		/// Returns one encoded slot. NO_CALCLRATE returns pblk untouched. DIVIDE_BY_FX divides pblk
		/// by the clock in MHz (except for Flow-B and Flow-F), optionally adds AddTimeVal, and
		/// encodes the result. AS_IS encodes pblk directly, and any other calcType yields 0. For
		/// Flow-E at 20,000,000 with pblk 40,000, the result is 40,000 / 20 = 2,000, encoded as
		/// Time 2, Ctl 4, Cmp 2,000.
		/// </summary>
		private static uint Prm2SetPTBL(uint frq, uint bps, Sg2TimeCalcType calcType, bool TimeFlg, uint pblk, FlowType flow) {
			Sg2Time sg2time = new Sg2Time();
			// The clock as a float in MHz, so 8,000,000 gives 8.0; only the DIVIDE_BY_FX path for
			// flows other than B and F reads it.
			float dp1Pnt = (float)frq/(1*1000*1000);
			float tmpdb;


			// througth
			if (calcType == Sg2TimeCalcType.NO_CALCLRATE) {
				return pblk;

			}

			//  "IfClk,divide by Fx" a select procedure condition
			if (calcType == Sg2TimeCalcType.DIVIDE_BY_FX) {
				if (flow == FlowType.FlowB || flow == FlowType.FlowF) {
					// For Flow-B and Flow-F the raw value is used without scaling, so the clock
					// passed in has no effect on this path.
					tmpdb = (float)pblk;
				} else {
					tmpdb = (float)pblk/dp1Pnt;
				}
				// The extra is added after the division, so it is in the same units that
				// GetSg2TimeValue receives.
				if (TimeFlg) {
					tmpdb = tmpdb + AddTimeVal(flow,bps)  ;
				}
				GetSg2TimeValue(tmpdb,sg2time);
				// The four packed bytes are read back as one uint so the caller can store the
				// result in its uint table.
				return BitConverter.ToUInt32(ToByteArray(sg2time),0);

			} else if (calcType == Sg2TimeCalcType.AS_IS) {
				GetSg2TimeValue((float)pblk, sg2time);
				return BitConverter.ToUInt32(ToByteArray(sg2time),0);
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Returns the amount added to time slots flagged true. Flow-B knows only 86,400 and
		/// 115,200, while other flows use the longer table; for example, Flow-E at 38,400 adds 286.
		/// A baud rate not listed gives 0, so nothing is added.
		/// </summary>
		private static int AddTimeVal(FlowType flow, uint baudrate) {
			int retVal = 0;

			if (flow == FlowType.FlowB) {
				switch (baudrate) {
					case 86400:
						retVal = 139;
						break;
					case 115200:
						retVal = 104;
						break;
				}
			} else {
				switch (baudrate) {
					case 9600:
						retVal = 1146;
						break;
					case 19200:
						retVal = 573;
						break;
					case 31250:
						retVal = 352;
						break;
					case 38400:
						retVal = 286;
						break;
					case 76800:
						retVal = 143;
						break;
					case 115200:
						retVal = 95;
						break;
					case 153600:
						retVal = 72;
						break;
				}
			}
			return retVal;
		}

		#endregion static method

		#region static miscellaneous

		/// <summary>Converts to the 4 bytes array from <c>Sg2Time</c> instance.</summary>
		/// <param name="value"><c>Sg2Time</c> instance that will be converted.</param>
		/// <returns>Byte-array converted.</returns>
		public static byte[] ToByteArray(Sg2Time value) {
			// Time and Ctl fill bytes 0 and 1, then the low and high bytes of Cmp, regardless of
			// machine byte order. For example, Cmp 2,000 (0x07D0) gives 0xD0 followed by 0x07.
			return new byte[] { value.Time, value.Ctl, (byte)value.cmp, (byte)(value.cmp >> 8) };
		}

		#endregion static miscellaneous
	}
}

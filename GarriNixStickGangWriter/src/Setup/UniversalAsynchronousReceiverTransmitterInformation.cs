using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarriNix.StickGangWriter.Setup {
	/// <summary>Provides a means to manage UART information.</summary>
	/// <remarks><para>This class manages the speed of UART transfer.</para></remarks>
	/// <threadsafety static="false" instance="false"/>
	/// <seealso cref="System.Object"/>
	/// <seealso cref="GarriNix.StickGangWriter.Setup.AbstractTransferSpeedBase"/>
	/// <seealso cref="GarriNix.StickGangWriter.Setup.StickGangWriterInformation"/>
	internal class UniversalAsynchronousReceiverTransmitterInformation : AbstractTransferSpeedBase {
		private FlowType flowType;
		private List<BaudRate> baudRateList;
		private uint defaultSpeed;
		private uint minSpeed;
		private uint maxSpeed;
		private uint selectedSpeed;

		/// <summary>
		/// Flow-B accepts only these two CLKX1 values: 8000000 pairs with 115200 bps and 6000000
		/// with 86400 bps.
		/// </summary>
		private readonly uint HINT_CLKX1_OF_BPS_115200 = 8000000;
		private readonly uint HINT_CLKX1_OF_BPS_86400 = 6000000;

		#region constructor

		/// <summary>
		/// The list starts empty, so DisplayStringCollection is empty until Initialize has run.
		/// </summary>
		public UniversalAsynchronousReceiverTransmitterInformation() {
			this.baudRateList = new List<BaudRate>();
		}

		#endregion constructor

		#region method

		/// <summary>Initializes this class instance.</summary>
		/// <param name="flowType">Present setting value of target SG.</param>
		public void Initialize(FlowType flowType) {
			// With a null clkx1 this overload throws for Flow-B, so it only serves the other
			// flows.
			this.Initialize(flowType, null);
		}

		/// <summary>
		/// Initializes this class instance.<br />
		/// note: This method corresponds to Flow-B.
		/// </summary>
		/// <param name="flowType">Present setting value of target SG.</param>
		/// <param name="clkx1">The critical frequency of SG (CLKX1).</param>
		public void Initialize(FlowType flowType, uint? clkx1) {
			// Validation happens before any field is set, so a rejected call leaves the instance
			// unchanged.
			if(flowType == FlowType.FlowB) {
				if(clkx1 == null) {
					throw new ArgumentNullException("clkx1");
				}
				if(clkx1 != this.HINT_CLKX1_OF_BPS_115200 && clkx1 != this.HINT_CLKX1_OF_BPS_86400) {
					throw new ArgumentException("The value of CLKX1 that relates to Flow-B is invalid. ");
				}
			}
			this.flowType = flowType;
			// Entries are appended and the list is never cleared, so a second call adds them
			// again. Order follows Enum.GetValues.
			foreach(BaudRate baudRate in Enum.GetValues(typeof(BaudRate))) {
				// Only BaudRate members carrying a FlowAttribute are candidates. For Flow-B the
				// attribute's flow is ignored and the single rate is chosen by clkx1.
				FlowAttribute[] flowAttributes = (FlowAttribute[])GetCustomAttributes(baudRate, new FlowAttribute());
				if(flowAttributes.Length > 0) {
					if(flowType == FlowType.FlowB) {
						if((clkx1.Value == this.HINT_CLKX1_OF_BPS_115200 && baudRate == BaudRate.Bps115200) || (clkx1.Value == this.HINT_CLKX1_OF_BPS_86400 && baudRate == BaudRate.Bps86400)) {
							this.baudRateList.Add(baudRate);
						}
					} else {
						// A member that names the same flow in more than one attribute is added
						// once per matching attribute.
						foreach(FlowAttribute flowAttribute in flowAttributes) {
							if(flowType == flowAttribute.FlowType) {
								this.baudRateList.Add(baudRate);
							}
						}
					}
				}
			}
		}

		/// <summary>Gets the inner value corresponding to the character string suitable for the display.</summary>
		/// <param name="displayString">The display character string corresponding to the inner value.</param>
		/// <returns>The inner value corresponding to the character string suitable for the display.</returns>
		/// <exception cref="System.ArgumentException"><paramref name="displayString"/> isn't defined.</exception>
		public BaudRate ConvertTo(string displayString) {
			// Bps9600 is only a placeholder, because a failed match throws. The match is an exact,
			// case-sensitive comparison over all enum members, not just those allowed for the
			// flow.
			BaudRate retVal = BaudRate.Bps9600;
			bool convertSuccessful = false;
			foreach(BaudRate e in Enum.GetValues(typeof(BaudRate))) {
				string curDisplayString = GetDisplayString(e);
				if(displayString == curDisplayString) {
					retVal = e;
					convertSuccessful = true;
					break;
				}
			}
			if(!convertSuccessful) {
				throw new ArgumentException("The corresponding field is not found.");
			}
			return retVal;
		}

		#endregion method

		#region property

		/// <summary>Gets or sets the default speed of UART transfer.</summary>
		/// <value>Default speed of UART transfer.</value>
		public override uint DefaultSpeed {
			get {
				return this.defaultSpeed;
			}
			set {
				this.defaultSpeed = value;
			}
		}

		/// <summary>Gets or sets the minimum speed of UART transfer.</summary>
		/// <value>Minimum speed of UART transfer.</value>
		public override uint MinSpped {
			get {
				return this.minSpeed;
			}
			set {
				this.minSpeed = value;
			}
		}

		/// <summary>Gets or sets the maximum speed of UART transfer.</summary>
		/// <value>Maximum speed of UART transfer.</value>
		public override uint MaxSpeed {
			get {
				return this.maxSpeed;
			}
			set {
				this.maxSpeed = value;
			}
		}

		/// <summary>Gets or sets the selected speed of UART transfer.</summary>
		/// <value>Selected speed of UART transfer.</value>
		public override uint SelectedSpeed {
			get {
				return this.selectedSpeed;
			}
			set {
				this.selectedSpeed = value;
			}
		}

		/// <summary>
		/// Gets all of the display character string of UART transfer that could be set.<br />
		/// note: The strings of special formats for the display are included.
		/// </summary>
		/// <value>Collection of the display character string of UART transfer that could be set.</value>
		public override ReadOnlyCollection<string> DisplayStringCollection {
			get {
				List<string> allList = new List<string>();
				// Display strings keep the order in which Initialize added the rates.
				foreach(BaudRate item in this.baudRateList) {
					allList.Add(GetDisplayString(item));
				}
				return new ReadOnlyCollection<string>(allList);
			}
		}

		#endregion property

		#region miscellaneous

		/// <summary>
		/// Gets a character string suitable for the display<br />
		/// corresponding to the number of UART transfer that was specified.<br />
		/// note: The strings of special formats for the display are included.
		/// </summary>
		/// <param name="speed">A transfer speed.</param>
		/// <returns>A display character string corresponding to the argument</returns>
		/// <exception cref="System.ArgumentException"><paramref name="speed"/> isn't defined.</exception>
		public override string GetDisplayString(uint speed) {
			string retVal = String.Empty;
			bool convertSuccessful = false;
			foreach(BaudRate e in Enum.GetValues(typeof(BaudRate))) {
				// The speed is compared with the member's underlying value, over all members
				// regardless of the current flow.
				uint curSpeed = (uint)e;
				if(curSpeed == speed) {
					retVal = GetDisplayString(e);
					convertSuccessful = true;
					break;
				}
			}
			if(!convertSuccessful) {
				throw new ArgumentException("The display character string corresponding to the argument doesn't exist.");
			}
			return retVal;
		}

		#endregion miscellaneous
	}
}

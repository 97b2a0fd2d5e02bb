using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup {
	/// <summary>
	/// Provides a means to do conversion value of <c>LockUnlockType</c>
	/// assigned to the corresponding property.
	/// </summary>
	/// <remarks>
	/// <para>This class is subordinate concept of SGW setting.</para>
	/// <para>This class is extended version of <c>TypeConverter</c>.</para>
	/// <para>You should see Help of
	/// <c>System.ComponentModel.TypeConverter</c> to find out this method.</para>
	/// </remarks>
	/// <threadsafety static="true" instance="false"/>
	/// <seealso cref="GarriNix.StickGangWriter.ComponentModel.LocalizedEnumConverterBase"/>
	/// <seealso cref="GarriNix.StickGangWriter.Setup.LockUnlockType"/>
	public class LockUnlockTypeConverter : LocalizedEnumConverterBase {
		/// <summary>
		/// Initializes a new instance of the
		/// <c>LockUnlockTypeConverter</c> class
		/// for the specified type.
		/// </summary>
		/// <param name="type">
		/// A <c>Type</c> that represents the type of enumeration.
		/// </param>
		public LockUnlockTypeConverter(Type type)
			: base(type) {
		}
	}
}

/*
 * Holds a twelve-entry ID as two-digit uppercase hexadecimal strings so each byte can be edited
 * separately in a property grid. The constructor turns a byte array into these strings, each ID_n
 * setter validates and normalizes one entry, DataCheckID reads or replaces all twelve at once, and
 * DisplayString joins them for display. Each single-entry edit is checked twice: checkValue2
 * reports a bad value to the user and leaves the field unchanged, and only then does checkValue
 * parse and reformat it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup
{
	/// <summary>
	///  ID setting class of setting file.
	/// </summary>
	public class OcdIDNecelNewFlow : AbstractPropertyHolderBase
	{
		//ID Number
		/// <summary>
		///  Size of ID data.
		/// </summary>
		public static readonly Int32 ID_NUM = 12;
		/// <summary>
		/// Backing fields for the twelve entries, kept as two-character hex strings when set
		/// through the constructor or an ID_n setter.
		/// </summary>
		private String id_0;
		private String id_1;
		private String id_2;
		private String id_3;
		private String id_4;
		private String id_5;
		private String id_6;
		private String id_7;
		private String id_8;
		private String id_9;
		private String id_10;
		private String id_11;

		/// <summary>
		///  Property of ID.
		/// </summary>
		[Browsable(false)]
		public String[] DataCheckID
		{
			get
			{
				// A new array is built on every read, so changing its elements does not change
				// this object.
				String[] tmpCheckID = new String[ID_NUM];
				tmpCheckID[0] = id_0;
				tmpCheckID[1] = id_1;
				tmpCheckID[2] = id_2;
				tmpCheckID[3] = id_3;
				tmpCheckID[4] = id_4;
				tmpCheckID[5] = id_5;
				tmpCheckID[6] = id_6;
				tmpCheckID[7] = id_7;
				tmpCheckID[8] = id_8;
				tmpCheckID[9] = id_9;
				tmpCheckID[10] = id_10;
				tmpCheckID[11] = id_11;
				return tmpCheckID;
			}

			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				if (value.Length != ID_NUM)
				{
					throw new ArgumentException("The size of the array is illegal. ", "value");
				}
				// All checks finish before any field is assigned, so a rejected array leaves every
				// entry as it was.
				foreach (String id in value)
				{
					if (String.IsNullOrEmpty(id))
					{
						throw new ArgumentNullException("value");
					}
				}
				// Entries are stored as given; unlike the ID_n setters, no hex parsing or
				// two-digit formatting is applied here.
				id_0 = value[0];
				id_1 = value[1];
				id_2 = value[2];
				id_3 = value[3];
				id_4 = value[4];
				id_5 = value[5];
				id_6 = value[6];
				id_7 = value[7];
				id_8 = value[8];
				id_9 = value[9];
				id_10 = value[10];
				id_11 = value[11];
			}
		}

		[Browsable(false)]
		public Int32 IDNum
		{
			get
			{
				// Returns the constant twelve through an instance property hidden from the grid.
				return ID_NUM;
			}
		}

		/// <summary>
		/// Every ID_n property follows this pattern: an invalid value shows an error box and is
		/// dropped, while a valid one is stored in normalized form, so "a" becomes "0A".
		/// RefreshProperties.All makes the grid re-read all properties after a change.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[PropertyOrder(1)]
		[CategoryOrder(1)]
		public String ID_0
		{
			get { return id_0; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_0 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(2)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_1
		{
			get { return id_1; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_1 = checkValue(value);
				} 
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		[PropertyOrder(3)]
		[CategoryOrder(1)]
		public String ID_2
		{
			get { return id_2; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_2 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(4)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_3
		{
			get { return id_3; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_3 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(5)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_4
		{
			get { return id_4; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_4 = checkValue(value);
				} 
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		[PropertyOrder(6)]
		[CategoryOrder(1)]
		public String ID_5
		{
			get { return id_5; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_5 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(7)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_6
		{
			get { return id_6; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_6 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(8)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_7
		{
			get { return id_7; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_7 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(9)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_8
		{
			get { return id_8; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_8 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(10)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_9
		{
			get { return id_9; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_9 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(11)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_10
		{
			get { return id_10; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_10 = checkValue(value);
				} 
			}
		}

		[PropertyOrder(12)]
		[RefreshProperties(RefreshProperties.All)]
		[CategoryOrder(1)]
		public String ID_11
		{
			get { return id_11; }
			set 
			{
				if (checkValue2(value)) 
				{
					id_11 = checkValue(value);
				} 
			}
		}

		/// <summary>
		/// Parses up to two hex digits into a byte and returns it formatted with X2, so "f" becomes
		/// "0F" and "7c" becomes "7C". Strings longer than two characters are rejected before
		/// parsing, so "100" never reaches Convert.ToByte. Failures other than a plain Exception or
		/// SystemException are rethrown as ArgumentException.
		/// </summary>
		private String checkValue(String id)
		{
			Byte data;
			try
			{
				if (id.Length > 2)
				{
					throw new ArgumentException();
				}
				data = Convert.ToByte(id, 16);
			}
			catch (Exception ex)
			{
				if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
				{
					throw;
				}
				throw new ArgumentException();
			}
			return data.ToString("X2");
		}

		/// <summary>
		/// Applies the same length and hex test as checkValue. On any failure it shows the error
		/// message box and returns false instead of throwing. This includes a null string, where
		/// the Length access throws.
		/// </summary>
		private Boolean checkValue2(String id)
		{
			try
			{
				if (id.Length > 2)
				{
					throw new ArgumentException();
				}
				Convert.ToByte(id, 16);
			}
			catch (Exception)
			{
				MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal,
                                        StickWriterMessageResources.MessageBoxTitleError,
		                                MessageBoxButtons.OK,
				                        MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="paramID">ID array of the setting file itself.</param>
		public OcdIDNecelNewFlow(Byte[] paramID)
		{
			if (paramID == null)
			{
				throw new ArgumentNullException("paramID");
			}
			// Only indexes 0 through 11 are read below.
			if (paramID.Length != SETFileNecelNewFlow.ID_LENGTH)
			{
				throw new ArgumentException("The size of the array is illegal. ", "paramID");
			}

			// Each byte becomes two uppercase hex digits, for example 10 gives "0A" and 255 gives
			// "FF".
			id_0 = paramID[0].ToString("X2");
			id_1 = paramID[1].ToString("X2");
			id_2 = paramID[2].ToString("X2");
			id_3 = paramID[3].ToString("X2");
			id_4 = paramID[4].ToString("X2");
			id_5 = paramID[5].ToString("X2");
			id_6 = paramID[6].ToString("X2");
			id_7 = paramID[7].ToString("X2");
			id_8 = paramID[8].ToString("X2");
			id_9 = paramID[9].ToString("X2");
			id_10 = paramID[10].ToString("X2");
			id_11 = paramID[11].ToString("X2");
		}
	
		[Browsable(false)]
		public String DisplayString
		{
			get
			{
				// Joins the entries in index order with commas and no spaces, for example
				// "00,0A,FF,..." for twelve values.
				return (id_0 + ','
						+ id_1 + ','
						+ id_2 + ','
						+ id_3 + ','
						+ id_4 + ','
						+ id_5 + ','
						+ id_6 + ','
						+ id_7 + ','
						+ id_8 + ','
						+ id_9 + ','
						+ id_10 + ','
						+ id_11);
			}
		}
	}
}

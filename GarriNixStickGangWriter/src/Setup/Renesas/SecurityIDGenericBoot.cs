/*
 * Holds an eight-byte security ID as two-digit uppercase hex strings, each editable in a property
 * grid, and converts it to and from a comma-separated text form. The constructor formats the bytes
 * and, for the low half, relabels the eight fields from a resource table. Each single-field setter
 * first runs checkValue2, which shows an error box and returns false on bad input, then stores the
 * form normalized by checkValue. The converter splits edited text into eight hex bytes and builds
 * a new object flagged high or low by the edited property's name; on any failure it shows one
 * error box and returns the holder's current value instead.
 */
namespace GarriNix.StickGangWriter.Setup.Renesas
{
	using System;
	using System.Windows.Forms;
	using System.Text;
	using System.Globalization;
	using System.ComponentModel;
	using System.Reflection;
	using System.Resources;
	using GarriNix.StickGangWriter.ComponentModel;
	using GarriNix.StickGangWriter.Messaging;

	/// <summary>
	/// Type Secure ID code 
	/// </summary>
	public class SecurityIDGenericBoot : AbstractPropertyHolderBase
	{
		/// <summary>
		/// The exact element count the DataCheckID setter demands.
		/// </summary>
		public static readonly int ID_NUM = 8;

		private string id_0;
		private string id_1;
		private string id_2;
		private string id_3;
		private string id_4;
		private string id_5;
		private string id_6;
		private string id_7;
		/// <summary>
		/// Set only by the two-argument constructor; the parameterless constructor leaves it at the
		/// enum's default value.
		/// </summary>
		private SCIdType hilowFlg;

		[Browsable(false)]
		[PropertyOrder(1), CategoryOrder(1)]
		public String[] DataCheckID
		{
			get
			{
				return new string[]{id_0, id_1 ,id_2 , id_3, id_4, id_5, id_6,  id_7};
			}
			// All checks run before any field is assigned, so a rejected array leaves all eight
			// IDs unchanged. Elements are stored as given, without the hex check and formatting
			// the ID_n setters apply.
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}
				
				if(value.Length != ID_NUM)
				{
					throw new ArgumentException( "The size of the array is illegal. ", "value" );
				}

				foreach( string myString in value)
				{
					if(string.IsNullOrEmpty(myString))
					{
						throw new ArgumentNullException("value");	
					}
				}
				
				id_0 = value[0];
				id_1 = value[1];
				id_2 = value[2];
				id_3 = value[3];
				id_4 = value[4];
				id_5 = value[5];
				id_6 = value[6];
				id_7 = value[7];
			}
		}

		[PropertyOrder(1), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_0
		{
			get { return id_0; }
			// If checkValue2 rejects the input, the error box has already been shown and the field
			// keeps its old value, so no exception reaches the grid. Otherwise checkValue
			// reformats it, e.g. "a" becomes "0A".
			set { if(checkValue2(value)) id_0 = checkValue(value);}
		}

		[PropertyOrder(2), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_1
		{
			get { return id_1; }
			set { if(checkValue2(value)) id_1 = checkValue(value);}
		}

		[PropertyOrder(3), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_2
		{
			get { return id_2; }
			set { if(checkValue2(value)) id_2 = checkValue(value);}
		}

		[PropertyOrder(4), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_3
		{
			get { return id_3; }
			set { if(checkValue2(value)) id_3 = checkValue(value);}
		}

		[PropertyOrder(5), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_4
		{
			get { return id_4; }
			set { if(checkValue2(value)) id_4 = checkValue(value);}
		}

		[PropertyOrder(6), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_5
		{
			get { return id_5; }
			set { if(checkValue2(value)) id_5 = checkValue(value);}
		}

		[PropertyOrder(7), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_6
		{
			get { return id_6; }
			set { if(checkValue2(value)) id_6 = checkValue(value);}
		}	
	
		[PropertyOrder(8), CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_7
		{
			get { return id_7; }
			set { if(checkValue2(value)) id_7 = checkValue(value);}
		}	


		/// <summary>
		/// Private method to validate the input byte.
		/// </summary>
		/// <param name="id"></param>
		/// <returns>converted value</returns>
		private string checkValue(String id)
		{
			// Accepts at most two hex digits: "a" parses to 10 and returns "0A", while "100" is
			// rejected by the length test before parsing.
			byte result;
			try
			{
				if(id.Length > 2)
				{
					throw new ArgumentException();	
				}
				result = Convert.ToByte(id, 16);
			}
			catch (Exception e)
			{
				// Exceptions whose exact type is Exception or SystemException are rethrown
				// unchanged; every other failure, including the NullReferenceException from a null
				// id, becomes a plain ArgumentException.
				if(e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException ))
				{
					throw;
				}
				throw new ArgumentException();
			}
			return result.ToString("X2");
		}

		/// <summary>
		/// ID check that shows an error message when the ID is invalid
		/// </summary>
		/// <param name="id">Input ID</param>
		/// <returns></returns>
		private bool checkValue2(String id)
		{

			// Applies the same length and hex checks as checkValue but swallows every failure,
			// including a null id, reporting it through the message box and a false result.
			try
			{
				if(id.Length > 2)
				{
					throw new ArgumentException();	
				}
				byte ff = Convert.ToByte(id, 16);
			}
			catch (Exception e)
			{
				MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}		
		
		
		/// <summary>
		/// constructor
		/// </summary>
		public SecurityIDGenericBoot()
		{
		}


		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="paramID">security ID(8byte)</param>
		/// <param name="hlFlg">High/Low flag</param>
		public SecurityIDGenericBoot(byte[] paramID, SCIdType hlFlg)
		{
			if(paramID == null)
			{
				throw new ArgumentNullException("paramID");
			}
			if(paramID.Length != SETFileGenericBoot.GB_ID_DISP_LENGTH )
			{
				throw new ArgumentException( "The size of the array is illegal. ", "paramID" );
			}

			hilowFlg = hlFlg;

			// Low ID: use the display names of the low bytes
			if(hilowFlg == SCIdType.SC_ID_LOW)
			{
				// The resource base name matches this class's full name, so the strings come from
				// its embedded resource table.
				Assembly myAssembly = Assembly.GetExecutingAssembly();
				ResourceManager resManager = new ResourceManager("GarriNix.StickGangWriter.Setup.Renesas.SecurityIDGenericBoot" , myAssembly);

				// The low half's eight fields get the labels stored under keys ID_8 through ID_15
				// in place of their default names.
				SetDisplayNameValue("ID_0", resManager.GetString("ID_8")); 
				SetDisplayNameValue("ID_1", resManager.GetString("ID_9")); 
				SetDisplayNameValue("ID_2", resManager.GetString("ID_10")); 
				SetDisplayNameValue("ID_3", resManager.GetString("ID_11")); 
				SetDisplayNameValue("ID_4", resManager.GetString("ID_12")); 
				SetDisplayNameValue("ID_5", resManager.GetString("ID_13")); 
				SetDisplayNameValue("ID_6", resManager.GetString("ID_14")); 
				SetDisplayNameValue("ID_7", resManager.GetString("ID_15")); 
			}
			
			// Each byte becomes two uppercase hex digits, e.g. 10 gives "0A" and 255 gives "FF".
			this.id_0 = paramID[0].ToString("X2");
			this.id_1 = paramID[1].ToString("X2");
			this.id_2 = paramID[2].ToString("X2");
			this.id_3 = paramID[3].ToString("X2");
			this.id_4 = paramID[4].ToString("X2");
			this.id_5 = paramID[5].ToString("X2");
			this.id_6 = paramID[6].ToString("X2");
			this.id_7 = paramID[7].ToString("X2");
		}

		
		/// <summary>
		/// Get the dispaly string.
		/// </summary>
		[Browsable(false)]
		public string DisplayString
		{
			// Produces the text the converter parses back, e.g. "00,0A,FF,01,02,03,04,05".
			get{ return id_0 + "," + id_1 + "," + id_2 + "," + id_3 + "," + id_4 + "," + id_5 + "," + id_6+ "," + id_7;}
		}

	}


	/// <summary>
	/// This internal class controls whether the error message is displayed or not.
	/// </summary>
	internal static class SecurityIDGenericBootConverterShown
	{
		/// <summary>
		/// True only while the error box is open, so a ConvertFrom re-entered during that time
		/// skips a second box; it is cleared afterwards so the next failure shows again.
		/// </summary>
		public static bool shown;
	}


	/// <summary>
	/// Converter for <see cref="GarriNix.StickGangWriter.Setup.Renesas.SecurityIDGenericBoot"/>
	/// </summary>
	public class SecurityIDGenericBootConverter : DynamicPropertyTypeConverter
	{
		/// <summary>
		/// Number of comma-separated parts ConvertFrom requires.
		/// </summary>
		private static readonly int ID_DISP_LENGTH = 8;

		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			//This is enough for WinForm text box editing
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}


		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if(value is string)
			{
				try
				{
					// The split limit keeps at most eight parts, so extra commas stay in the last
					// part and fail the hex parse: "1,2,3,4,5,6,7,8,9" leaves "8,9" as part eight.
					// Fewer than eight parts fail the length check.
					String[] ids = value.ToString().Split(new char[] {','}, SecurityIDGenericBootConverter.ID_DISP_LENGTH);
					if(ids.Length != SecurityIDGenericBootConverter.ID_DISP_LENGTH)
					{
						throw new ArgumentException();
					}
					
					byte[] buff = new byte[ SecurityIDGenericBootConverter.ID_DISP_LENGTH ];
					for(int i = 0; i < SecurityIDGenericBootConverter.ID_DISP_LENGTH ; i++)
					{
						// Each part may be any hex value from 0 to FF; out-of-range or non-hex
						// parts throw and land in the empty catch.
						buff[i] = Convert.ToByte(ids[i], 16);
					}

					SCIdType setIDFlg;
					// Only a property named "SecurityIDHigh" yields the high flag; every other
					// property name yields low and so gets the low-half labels.
					if(context.PropertyDescriptor.Name == "SecurityIDHigh")
					{
						setIDFlg = SCIdType.SC_ID_HIGH;
					}
					else
					{
						setIDFlg = SCIdType.SC_ID_LOW;
					}

					return new SecurityIDGenericBoot(buff, setIDFlg );
				}
				catch
				{
				}

		    // Reached for every parse failure, since the catch above swallows all exceptions.
		    if(!SecurityIDGenericBootConverterShown.shown)
		    {
                SecurityIDGenericBootConverterShown.shown = true ;
			    MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                SecurityIDGenericBootConverterShown.shown = false;
			}

                // Returning the holder's existing value makes the grid keep the old ID after a
                // rejected edit; the same property-name test picks which half to return.
                PropertyHolderGenericBoot propertyHolder = (PropertyHolderGenericBoot)(context.Instance);
				if(context.PropertyDescriptor.Name == "SecurityIDHigh")
				{
					return propertyHolder.SecurityIDHigh;			
				}
				return propertyHolder.SecurityIDLow;	            
	    }
			// Non-string input is left to the base converter.
			return base.ConvertFrom(context, culture, value);
		}





		public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, Object value, 
			Type destinationType)
		{
			// Only string output for this type is handled here, using DisplayString; all other
			// requests go to the base converter.
			if ((destinationType == typeof(string)) && 
				(value is SecurityIDGenericBoot))
			{
				SecurityIDGenericBoot sid = (SecurityIDGenericBoot)value;
				return sid.DisplayString;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}	
	}
}

namespace GarriNix.StickGangWriter.Setup.Renesas
{
	using System;
	using System.Windows.Forms;
	using System.Globalization;
	using System.ComponentModel;
	using GarriNix.StickGangWriter.ComponentModel;
	using GarriNix.StickGangWriter.Messaging;

	/// <summary>
	/// Security ID
	/// </summary>
	public class SecurityID : AbstractPropertyHolderBase
	{
		private string id_0;
		private string id_1;
		private string id_2;
		private string id_3;
		private string id_4;
		private string id_5;
		private string id_6;
		
		/// <summary>
		/// Gets or sets the Data check ID as an 
		/// array of strings.
		/// </summary>
		[Browsable(false)]
		public String[] DataCheckID
		{
			get
			{
				// Each call builds a new array, so changing the returned array does not change the
				// ID bytes.
				return new string[]{id_0, id_1 ,id_2 , id_3, id_4, id_5, id_6 };
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}
				
				// Exactly seven strings are required, one for each of id_0 to id_6.
				if(value.Length != 7)
				{
					throw new ArgumentException( "The size of the array is illegal. ", "value" );
				}

				// An empty or null element is rejected, but the strings are stored as given, with
				// no hex check and no X2 normalisation.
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
			}
		}

		/// <summary>
		/// Gets or sets the byte0.
		/// </summary>
		[PropertyOrder(1)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_0
		{
			get { return id_0; }
			// checkValue2 shows the error dialog and returns false, so an invalid edit is dropped
			// and the old byte kept; checkValue then only normalises, e.g. "a" becomes "0A".
			set { if(checkValue2(value)) id_0 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte1.
		/// </summary>
		[PropertyOrder(2)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_1
		{
			get { return id_1; }
			set { if(checkValue2(value)) id_1 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte2.
		/// </summary>
		[PropertyOrder(3)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_2
		{
			get { return id_2; }
			set { if(checkValue2(value)) id_2 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte3.
		/// </summary>
		[PropertyOrder(4)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_3
		{
			get { return id_3; }
			set { if(checkValue2(value)) id_3 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte4.
		/// </summary>
		[PropertyOrder(5)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_4
		{
			get { return id_4; }
			set { if(checkValue2(value)) id_4 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte5.
		/// </summary>
		[PropertyOrder(6)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_5
		{
			get { return id_5; }
			set { if(checkValue2(value)) id_5 = checkValue(value);}
		}

		/// <summary>
		/// Gets or sets the byte6.
		/// </summary>
		[PropertyOrder(7)]
		[CategoryOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_6
		{
			get { return id_6; }
			set { if(checkValue2(value)) id_6 = checkValue(value);}
		}

		/// <summary>
		/// Private method to validate the input byte.
		/// </summary>
		/// <param name="id"></param>
		/// <returns>converted value</returns>
		private string checkValue(String id)
		{
			byte result;
			try
			{
				// More than two characters is rejected before parsing, so "0FF" fails even though
				// it parses to 255.
				if(id.Length > 2)
				{
					throw new ArgumentException();	
				}
				result = Convert.ToByte(id, 16);
			}
			catch (Exception e)
			{
				// Only a plain Exception or SystemException is rethrown; any other failure, such
				// as a format or overflow error, becomes a bare ArgumentException.
				if(e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException ))
				{
					throw;
				}
				throw new ArgumentException();
			}
			// X2 always gives two uppercase digits, e.g. 10 becomes "0A".
			return result.ToString("X2");
		}

		/// <summary>
		/// ID check that shows an error message when the ID is invalid
		/// </summary>
		/// <param name="id">Input ID</param>
		/// <returns></returns>
		private bool checkValue2(String id)
		{

			try
			{
				// A null id throws NullReferenceException here, which the catch turns into the
				// error dialog and a false result.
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
		/// Constructor
		/// </summary>
		/// <param name="paramID">security ID</param>
		public SecurityID(byte[] paramID)
		{
			if(paramID == null)
			{
				throw new ArgumentNullException("paramID");
			}
			// Only elements 0 to 6 are read below, so this check assumes ID_LENGTH is at least 7.
			if(paramID.Length != SETFileRenesas.ID_LENGTH)
			{
				throw new ArgumentException( "The size of the array is illegal. ", "paramID" );
			}
			
			this.id_0 = paramID[0].ToString("X2");
			this.id_1 = paramID[1].ToString("X2");
			this.id_2 = paramID[2].ToString("X2");
			this.id_3 = paramID[3].ToString("X2");
			this.id_4 = paramID[4].ToString("X2");
			this.id_5 = paramID[5].ToString("X2");
			this.id_6 = paramID[6].ToString("X2");

		}

		/// <summary>
		/// Get the dispaly string.
		/// </summary>
		[Browsable(false)]
		public string DisplayString
		{
			// ConvertFrom parses this comma-joined form, e.g. "00,1F,FF,00,00,00,00", so the two
			// must stay in step.
			get{ return id_0 + "," + id_1 + "," + id_2 + "," + id_3 + "," + id_4 + "," + id_5 + "," + id_6;}
		}

	}

	/// <summary>
	/// This internal class controls whether the error message is displayed or not.
	/// </summary>
	internal static class SecurityIDConverterShown
	{
		/// <summary>
		/// Set while the dialog is open so a reentrant conversion does not show a second copy of
		/// it.
		/// </summary>
		public static bool shown;
	}

	/// <summary>
	/// Converter for <see cref="GarriNix.StickGangWriter.Setup.Renesas.SecurityID"/>
	/// </summary>
	public class SecurityIDConverter : DynamicPropertyTypeConverter
	{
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
					// The count limit leaves any extra commas in the last part, so eight values
					// make the last part fail to parse instead of being dropped.
					String[] ids = value.ToString().Split(new char[] {','}, SETFileRenesas.ID_LENGTH);
					if(ids.Length != SETFileRenesas.ID_LENGTH)
					{
						throw new ArgumentException();
					}
					
					byte[] buff = new byte[ SETFileRenesas.ID_LENGTH ];
					for(int i = 0; i < SETFileRenesas.ID_LENGTH ; i++)
					{
						buff[i] = Convert.ToByte(ids[i], 16);
					}

					// Any parse or length failure falls through to the empty catch, which leads to
					// the dialog and the current value being returned.
					return new SecurityID(buff);
				}
				catch
				{
				}

		    if(!SecurityIDConverterShown.shown)
		    {
                SecurityIDConverterShown.shown = true ;
			    MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                SecurityIDConverterShown.shown = false;
            }

			// On failure the holder's existing SecurityID is returned, so the grid shows the old
			// value instead of an exception. Any instance that is not PropertyHolderStandardSerial
			// is cast to PropertyHolderStandardSerialR32.
			if(context.Instance is PropertyHolderStandardSerial)
			{
				PropertyHolderStandardSerial propertyHolder = (PropertyHolderStandardSerial)(context.Instance);
				return propertyHolder.SecurityID;			
				
			}
			
				PropertyHolderStandardSerialR32 propertyHolderR32 = (PropertyHolderStandardSerialR32)(context.Instance);
				return propertyHolderR32.SecurityID;	            


	    }
			return base.ConvertFrom(context, culture, value);
			
		}





		public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, Object value, 
			Type destinationType)
		{
			if ((destinationType == typeof(string)) && 
				(value is SecurityID))
			{
				SecurityID sid = (SecurityID)value;
				return sid.DisplayString;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}	
	}
}

/*
 * Holds one device's signature values: a name, a group of uint values, a group of byte values, an
 * OperationAreaType mode, a device code and a signature number. Every property is a plain getter
 * and setter over its own field, with no check on range and no check between values, so callers
 * must keep any related values consistent themselves. Copy overwrites this instance with another's
 * values field by field, so two instances can hold the same values and still change independently
 * afterwards.
 */
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
	/// <summary>
	/// SignatureRenesas の概要の説明です。
	/// </summary>
	internal class SignatureRenesas
	{       
        /// <summary>
        /// Stays null until set, because the parameterless constructor assigns nothing, so a reader
        /// must allow for a missing name.
        /// </summary>
        private string deviceName;
        /// <summary>
        /// Each uint field starts at zero, and its setter accepts the whole uint range without any
        /// check.
        /// </summary>
        private uint pMSize;
        private uint pSAdd;
        private uint pEAdd;
        private uint pSum;
        private uint dMSize;
        private uint dSAdd;
        private uint dEAdd;
        private uint dSum;
        private uint iDAdd;
        /// <summary>
        /// The byte fields likewise start at zero and accept any value from 0 to 255.
        /// </summary>
        private byte psb;
        private byte peb;
        private byte dsb;
        private byte deb;
        private byte usb;
        private byte ueb;
        private byte batn;
        /// <summary>
        /// Exposed through the property MOD rather than a property named after the field, and it
        /// starts at the enum value 0.
        /// </summary>
        private OperationAreaType programMode;
        private uint uMSize;
        private uint uSAdd;
        private uint uEAdd;
        private uint devCode;
        private byte sigNo;

        public string DeviceName
        {
            get{ return deviceName;}
            set{ deviceName = value;}
        }
        public uint PMEMSIZE
        {
            get{ return pMSize;}
            set{ pMSize = value;}
        }
        public uint PSADD
        {
            get{ return pSAdd;}
            set{ pSAdd = value;}
        }
        public uint PEADD
        {
            get{ return pEAdd;}
            set{ pEAdd = value;}
        }
        public uint PSUM
        {
            get{ return pSum;}
            set{ pSum = value;}
        }
        public uint DMEMSIZE
        {
            get{ return dMSize;}
            set{ dMSize = value;}
        }
        public uint DSADD
        {
            get{ return dSAdd;}
            set{ dSAdd = value;}
        }
        public uint DEADD
        {
            get{ return dEAdd;}
            set{ dEAdd = value;}
        }
        public uint DSUM
        {
            get{ return dSum;}
            set{ dSum = value;}
        }
        public uint IDADD
        {
            get{ return iDAdd;}
            set{ iDAdd = value;}
        }
        public byte PSB
        {
            get{ return psb;}
            set{ psb = value;}
        }
        public byte PEB
        {
            get{ return peb;}
            set{ peb = value;}
        }
        public byte DSB
        {
            get{ return dsb;}
            set{ dsb = value;}
        }
        public byte DEB
        {
            get{ return deb;}
            set{ deb = value;}
        }
        public byte USB
        {
            get{ return usb;}
            set{ usb = value;}
        }
        public byte UEB
        {
            get{ return ueb;}
            set{ ueb = value;}
        }
        public byte BATN
        {
            get{ return batn;}
            set{ batn = value;}
        }
        /// <summary>
        /// The property name differs from its backing field programMode, so searching for only one
        /// of the two names misses the other.
        /// </summary>
        public OperationAreaType MOD
        {
            get{ return programMode;}
            set{ programMode = value;}
        }
        public uint UMEMSIZE
        {
            get{ return uMSize;}
            set{ uMSize = value;}
        }
        public uint USADD
        {
            get{ return uSAdd;}
            set{ uSAdd = value;}
        }
        public uint UEADD
        {
            get{ return uEAdd;}
            set{ uEAdd = value;}
        }
        public uint DevCode
        {
            get{ return devCode;}
            set{ devCode = value;}
        }
        public byte SigNo
        {
            get{ return sigNo;}
            set{ sigNo = value;}
        }

		/// <summary>
		/// Leaves every field at its default value, so values come only from the setters or from
		/// Copy.
		/// </summary>
		public SignatureRenesas()
		{
		}


        /// <summary>
        /// Copies every field from copySignature into this instance. A new field must be added here
        /// too, or copies will lose it. A null argument throws NullReferenceException.
        /// </summary>
        public void Copy(SignatureRenesas copySignature)
        {
            // The device name is a string and only its reference is copied, which is enough
            // because strings cannot be changed.
            this.deviceName = copySignature.deviceName;
            this.pMSize     = copySignature.pMSize;
            this.pSAdd      = copySignature.pSAdd;
            this.pEAdd      = copySignature.pEAdd;
            this.pSum       = copySignature.pSum;
            this.dMSize     = copySignature.dMSize;
            this.dSAdd      = copySignature.dSAdd;
            this.dEAdd      = copySignature.dEAdd;
            this.dSum       = copySignature.dSum;
            this.iDAdd      = copySignature.iDAdd;
            this.psb        = copySignature.psb;
            this.peb        = copySignature.peb;
            this.dsb        = copySignature.dsb;
            this.deb        = copySignature.deb;
            this.usb        = copySignature.usb;
            this.ueb        = copySignature.ueb;
            this.batn       = copySignature.batn;
            // The enum and all the numeric fields are value types, so after this call nothing is
            // shared with the source object and later changes to either one stay separate.
            this.programMode = copySignature.programMode;
            this.uMSize     = copySignature.uMSize;
            this.uSAdd      = copySignature.uSAdd;
            this.uEAdd      = copySignature.uEAdd;
            this.devCode    = copySignature.devCode;
            // This is the last field assigned; a field left out of this list keeps its old value
            // in the target without any error.
            this.sigNo    = copySignature.sigNo;
        }
	}
}

using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of LunGetSerialNumber.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class LunGetSerialNumberResult : GaldaLor.ApiResult {
        private string SerialNumberField;
        /// <summary>
        /// LUN serial number<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("serial-number")]
        public string SerialNumber { 
            // The serial number is kept as an opaque string. No parsing or length check happens
            // here.
            get { return SerialNumberField; }
            set { SerialNumberField = value; }
        }
	}
}

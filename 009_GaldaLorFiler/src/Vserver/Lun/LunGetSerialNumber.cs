using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun {
	using System = global::System;

	/// <summary>
	/// Class to use for calling LunGetSerialNumber.
	/// The 'lun-get-serial-number' API retrieves serial number of a LUN.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("lun-get-serial-number")]
	public partial class LunGetSerialNumber : GaldaLor.NaApi<LunGetSerialNumberResult> {
        private string PathField;
        /// <summary>
        /// LUN path.  LUN paths can also be specified using UUID.<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("path")]
        public string Path { 
            // This input is required and is not marked optional. Either a path or the LUN's UUID
            // identifies the LUN.
            get { return PathField; }
            set { PathField = value; }
        }

	}
}

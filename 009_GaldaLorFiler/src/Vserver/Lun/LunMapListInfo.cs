using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun {
	using System = global::System;

	/// <summary>
	/// Class to use for calling LunMapListInfo.
	/// The lun-map-list-info API lists the initiator groups that have access to a
	/// single LUN, identified by its path name. Cluster administrators see the
	/// initiator groups for all the LUNs, while a Vserver administrator sees
	/// the initiator groups associated to the Lun only if the Vserver is the
	/// owner of the lun.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("lun-map-list-info")]
	public partial class LunMapListInfo : GaldaLor.NaApi<LunMapListInfoResult> {
        private string PathField;
        /// <summary>
        /// The path and name of the LUN. Only the LUNs in the active file system are
        /// considered. LUN paths can also be specified using UUID. <br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("path")]
        public string Path { 
            // Either the LUN path or its UUID is accepted. For a Vserver administrator, an empty
            // result can also mean the Vserver does not own the LUN.
            get { return PathField; }
            set { PathField = value; }
        }

	}
}

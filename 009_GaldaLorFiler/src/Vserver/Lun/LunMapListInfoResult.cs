using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of LunMapListInfo.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class LunMapListInfoResult : GaldaLor.ApiResult {
		private global::GaldaLor.Filer.Vserver.Igroup.InitiatorGroupInfo[] InitiatorGroupsField;
        /// <summary>
        /// The names of initiator groups that have access to the specified
        /// LUN. This can be an empty list.<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArrayItem("initiator-group-info")]
		[System.Xml.Serialization.XmlArray("initiator-groups")]
        public global::GaldaLor.Filer.Vserver.Igroup.InitiatorGroupInfo[] InitiatorGroups { 
            // The server may return an empty list, and a missing element may leave this null. Test
            // for both before iterating.
            get { return InitiatorGroupsField; }
            set { InitiatorGroupsField = value; }
        }

	}
}

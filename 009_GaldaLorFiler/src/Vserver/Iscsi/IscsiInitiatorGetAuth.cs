using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;

	/// <summary>
	/// Class to use for calling IscsiInitiatorGetAuth.
	/// Gets information about iSCSI initiator seceurity.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("iscsi-initiator-get-auth")]
	public partial class IscsiInitiatorGetAuth : GaldaLor.NaApi<IscsiInitiatorGetAuthResult> {
        private string InitiatorField;
        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("initiator")]
        public string Initiator { 
            // The name of the initiator whose authentication settings are returned. A null value
            // omits the element from the request.
            get { return InitiatorField; }
            set { InitiatorField = value; }
        }

	}
}

using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of IscsiServiceGetIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class IscsiServiceGetIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Iscsi.IscsiServiceInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("iscsi-service-info")]
        public Filer.Vserver.Iscsi.IscsiServiceInfo[] AttributesList { 
            // At most one entry per Vserver is expected. It may be null when the element is
            // absent.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }


        /// <summary>
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag { 
            // A non-empty value means more entries remain. Send it back unchanged as Tag.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// The total number of iSCSI services ( per Vserver ) entries that
        ///                             matched the query. There should be only one entry.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords { 
            // The documented expectation is a single matching entry per Vserver. The setter
            // touches no specified flag.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
	}
}

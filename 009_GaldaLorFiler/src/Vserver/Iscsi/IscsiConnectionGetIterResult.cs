using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of IscsiConnectionGetIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class IscsiConnectionGetIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A list of connections.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("iscsi-connection-list-entry-info")]
        public Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo[] AttributesList { 
            // One page of connections. It may be null rather than empty when the element is
            // absent.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }


        /// <summary>
        /// The opaque token used for iterative queries.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag { 
            // An opaque iteration token. Pass it back unchanged as Tag.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// Number of desired connections that match the query.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords { 
            // This counts connections that match the query, which can be more than are held in
            // this page.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
	}
}

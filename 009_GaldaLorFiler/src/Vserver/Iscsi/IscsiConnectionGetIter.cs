using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;

	/// <summary>
	/// Class to use for calling IscsiConnectionGetIter.
	/// Get info about current interface connections to this
	/// iscsi target.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("iscsi-connection-get-iter")]
	public partial class IscsiConnectionGetIter : GaldaLor.NaApi<IscsiConnectionGetIterResult> {
        private Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo QueryField;
        private string TagField;
        /// <summary>
        /// The fields to return. 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo DesiredAttributes { 
            // A template whose populated fields choose which connection fields are returned.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }


        /// <summary>
        /// The maximum number of records to return. 
        /// Default: 20
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords { 
            // Page size, 20 by default. Any assignment sets MaxRecordsSpecified, and the flag
            // stays set.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// The filter predicate for this operation.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Iscsi.IscsiConnectionListEntryInfo Query { 
            // Only connections that match the populated fields are returned. A null value omits
            // the filter element.
            get { return QueryField; }
            set { QueryField = value; }
        }


        /// <summary>
        /// The value should be empty ("").
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("tag")]
        public string Tag { 
            get { return TagField; }
            set { TagField = value; }
        }

	}
}

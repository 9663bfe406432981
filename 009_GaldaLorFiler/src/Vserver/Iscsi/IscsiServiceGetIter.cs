using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;

	/// <summary>
	/// Class to use for calling IscsiServiceGetIter.
	/// Get a collection of iscsi service information that the system exports.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("iscsi-service-get-iter")]
	public partial class IscsiServiceGetIter : GaldaLor.NaApi<IscsiServiceGetIterResult> {
        private Filer.Vserver.Iscsi.IscsiServiceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Iscsi.IscsiServiceInfo QueryField;
        private string TagField;
        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Iscsi.IscsiServiceInfo DesiredAttributes { 
            // A template whose populated fields select the iscsi-service-info fields that are
            // returned. A null value omits it.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }


        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords { 
            // Page size. Any assignment, null included, sets MaxRecordsSpecified.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Iscsi.IscsiServiceInfo Query { 
            // A filter: only services that match the populated fields are returned.
            get { return QueryField; }
            set { QueryField = value; }
        }


        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("tag")]
        public string Tag { 
            // Paging token. Leave it empty on the first call, then use the NextTag from the
            // previous result.
            get { return TagField; }
            set { TagField = value; }
        }

	}
}

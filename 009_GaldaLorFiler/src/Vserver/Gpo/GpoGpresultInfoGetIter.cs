using GaldaLor.Filer.Vserver.Gpo;

namespace GaldaLor.Filer.Vserver.Gpo {
	using System = global::System;

	/// <summary>
	/// Class to use for calling GpoGpresultInfoGetIter.
	/// This API displays GPO data
	/// </summary>
	[System.Xml.Serialization.XmlRoot("gpo-gpresult-info-get-iter")]
	public partial class GpoGpresultInfoGetIter : GaldaLor.NaApi<GpoGpresultInfoGetIterResult> {
        private Filer.Vserver.Gpo.GpoGpresultInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Gpo.GpoGpresultInfo QueryField;
        private string TagField;
        /// <summary>
        /// GPO information fields to return in GpoGpresultInfoGetIter API. 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Gpo.GpoGpresultInfo DesiredAttributes { 
            // A template whose populated fields choose which GPO fields are returned in each
            // entry.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }


        /// <summary>
        /// The maximum number of records to return in this call.
        /// <br/>
        /// Default: 20<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords { 
            // Caps one page, 20 by default. For example, 50 entries take three calls returning 20,
            // 20 and 10. Any assignment sets MaxRecordsSpecified.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// Query fields to filter GPO entries returned by this API.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Gpo.GpoGpresultInfo Query { 
            // Only GPO entries that match the populated fields are returned. A null value omits
            // the element.
            get { return QueryField; }
            set { QueryField = value; }
        }


        /// <summary>
        /// Input to indicate an iteration. The initial value should be '' (empty)
        /// and then use the value returned in next-tag subsequently until next-tag
        /// is empty.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("tag")]
        public string Tag { 
            // Send an empty string first. Then send each result's NextTag until NextTag comes back
            // empty.
            get { return TagField; }
            set { TagField = value; }
        }

	}
}

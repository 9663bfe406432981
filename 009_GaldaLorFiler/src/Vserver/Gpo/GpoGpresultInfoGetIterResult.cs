using GaldaLor.Filer.Vserver.Gpo;

namespace GaldaLor.Filer.Vserver.Gpo {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of GpoGpresultInfoGetIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class GpoGpresultInfoGetIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Gpo.GpoGpresultInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// GPO fields returned for the query.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("gpo-gpresult-info")]
        public Filer.Vserver.Gpo.GpoGpresultInfo[] AttributesList { 
            // One page of GPO entries. It may be null when the element is absent, so test it
            // before iterating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }


        /// <summary>
        /// An opaque token used for iterative queries. If indicated in the input,
        /// this represents the first tag where the API should resume from. If returned
        /// in the output of a query, this indicates that there are more records to be
        /// processed.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag { 
            // A non-empty value signals more records. Pass it back unchanged as Tag, and never
            // parse it.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// Total Number of GPO entries returned for the query.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords { 
            // The count reported by the server, which can be more than the entries in this page.
            // The setter touches no specified flag.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
	}
}

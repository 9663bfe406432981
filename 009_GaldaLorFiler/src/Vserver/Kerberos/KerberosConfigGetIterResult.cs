using GaldaLor.Filer.Vserver.Kerberos;

namespace GaldaLor.Filer.Vserver.Kerberos {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of KerberosConfigGetIter.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class KerberosConfigGetIterResult : GaldaLor.ApiResult {
		private Filer.Vserver.Kerberos.KerberosConfigInfo[] AttributesListField;
		private string NextTagField;
		private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Information about the kerberos configuration entries.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArrayItem("kerberos-config-info")]
		[System.Xml.Serialization.XmlArray("attributes-list")]
        public Filer.Vserver.Kerberos.KerberosConfigInfo[] AttributesList { 
            // One page of entries. This may be null when the optional element is absent, so test
            // it before iterating.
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
            // A non-empty value means more records remain. Pass it back unchanged as Tag in the
            // next request, and treat it as opaque.
            get { return NextTagField; }
            set { NextTagField = value; }
        }


        /// <summary>
        /// The number of kerberos configuration entries that matched the query.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords { 
            // This is the count of matches as the server reports it. The setter touches no
            // specified flag.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
	}
}

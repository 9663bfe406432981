using GaldaLor.Filer.Vserver.Kerberos;

namespace GaldaLor.Filer.Vserver.Kerberos {
	using System = global::System;

	/// <summary>
	/// Class to use for calling KerberosConfigGetIter.
	/// Gets kerberos configuration information. One can select the information
	///  using "attributes", sort the information using "sort-by" and
	///  receive partial results by using "max-records".
	/// </summary>
	[System.Xml.Serialization.XmlRoot("kerberos-config-get-iter")]
	public partial class KerberosConfigGetIter : GaldaLor.NaApi<KerberosConfigGetIterResult> {
        private Filer.Vserver.Kerberos.KerberosConfigInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Kerberos.KerberosConfigInfo QueryField;
        private string TagField;
        /// <summary>
        /// The fields to return in a kerberos-config-info.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Kerberos.KerberosConfigInfo DesiredAttributes { 
            // This acts as a template: the fields populated here choose which fields come back in
            // each kerberos-config-info.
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
            // Caps one page, and the default is 20. For example, 45 matching entries at the
            // default take three calls, returning 20, 20 and 5 entries.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }


        /// <summary>
        /// Query the get-iter API. 
        /// Details of kerberos configuration can be specified. Refer to the
        /// ONTAPI KerberosConfigGet API to know which fields can be
        /// queried.  If this query is empty, the identifier field of all the
        /// currently configured kerberos realms are returned.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("query")]
        public Filer.Vserver.Kerberos.KerberosConfigInfo Query { 
            // An empty query returns only the identifier field of every configured realm.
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
            // Start with an empty string. Then copy NextTag from each result into this property
            // until NextTag comes back empty.
            get { return TagField; }
            set { TagField = value; }
        }

	}
}

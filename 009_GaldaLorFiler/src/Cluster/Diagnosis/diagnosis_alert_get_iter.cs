/*
 * Defines the diagnosis-alert-get-iter request and its results reply for XmlSerializer. The
 * request derives from NaApi, parameterised with the result class. It uses DiagnosisAlertInfo for
 * both its query and desired-attributes elements, with a flag-gated max-records and a tag. The
 * reply returns a wrapped list of DiagnosisAlertInfo entries plus next-tag and num-records.
 * Because DiagnosisAlertInfo has its own flag-gated members, only the fields set on the query
 * object are written inside the query element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("diagnosis-alert-get-iter")]
	public partial class DiagnosisAlertGetIter : GaldaLor.NaApi<DiagnosisAlertGetIterResult>
	{
        /// <summary>
        /// Same type as Query, serialized separately as desired-attributes; null omits it.
        /// </summary>
        private DiagnosisAlertInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Set to true by the MaxRecords setter for any value, null included. Clear it directly to
        /// drop max-records.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Its string members are written only while non-null, and its Acknowledge and Suppress
        /// only while their Specified companions are raised. For example, setting only Node and
        /// Suppress = true writes just those two children under query.
        /// </summary>
        private DiagnosisAlertInfo QueryField;
        /// <summary>
        /// String tag, omitted while null. Its type matches the result's NextTag.
        /// </summary>
        private string TagField;
		
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public DiagnosisAlertInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public DiagnosisAlertInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiagnosisAlertGetIter() { }
		#endregion
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DiagnosisAlertGetIterResult : GaldaLor.ApiResult
	{
        /// <summary>
        /// Read from attributes-list, one diagnosis-alert-info child per alert. It stays null if
        /// the wrapper is missing.
        /// </summary>
        private DiagnosisAlertInfo[] AttributesListField;
        /// <summary>
        /// Null when the reply has no next-tag element.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// No companion flag here, unlike the request's MaxRecords. A missing num-records shows
        /// only as null.
        /// </summary>
        private long? NumRecordsField;

        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("diagnosis-alert-info")]
        public DiagnosisAlertInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public DiagnosisAlertGetIterResult() { }
        #endregion
    }
}

/*
 * Request model for snapmirror-history-get-iter, serialized under that root and answered by
 * SnapmirrorHistoryGetIterResult. DesiredAttributes and Query both take a SnapmirrorHistoryInfo,
 * Tag is a plain string and MaxRecords is a nullable long guarded by its own Specified flag.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] snapmirror-history-get-iter API
    /// </summary>
    [XmlRoot("snapmirror-history-get-iter")]
    public partial class SnapmirrorHistoryGetIter : NaApi<SnapmirrorHistoryGetIterResult>
    {
        private SnapmirrorHistoryInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this to decide whether max-records is written; it is false on a new
        /// object, so the element is omitted until the setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SnapmirrorHistoryInfo QueryField;
        /// <summary>
        /// Null omits the tag element; the result type carries a matching next-tag string.
        /// </summary>
        private string TagField;

        /// <summary>
        ///Attribute: desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public SnapmirrorHistoryInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }


        /// <summary>
        ///Attribute: max-records
        /// </summary>
        [XmlElement("max-records")]
        public Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                // Set on every assignment, including null.
                this.MaxRecordsSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: query
        /// </summary>
        [XmlElement("query")]
        public SnapmirrorHistoryInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }


        /// <summary>
        ///Attribute: tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }


	}


}

/*
 * Request model for vserver-login-banner-modify-iter, serialized under that root and answered by
 * VserverLoginBannerModifyIterResult. It combines a VserverLoginBannerInfo query and a new message
 * with controls for paging and failure handling: max-records, tag, continue-on-failure,
 * max-failure-count and the two return-list switches. Each of the five value-typed controls has
 * its own Specified flag, so only assigned controls are sent, while message, query and tag are
 * sent when non-null.
 */
namespace GaldaLor.Filer.Vserver.Vserver
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] vserver-login-banner-modify-iter API
    /// </summary>
    [XmlRoot("vserver-login-banner-modify-iter")]
    public partial class VserverLoginBannerModifyIter : NaApi<VserverLoginBannerModifyIterResult>
    {
        /// <summary>
        /// Each of the five value-typed members has a Specified flag that XmlSerializer checks
        /// before writing it.
        /// </summary>
        private Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// No check ties this count to ContinueOnFailure or limits its range.
        /// </summary>
        private Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private string MessageField;
        /// <summary>
        /// Null omits the query element; nothing here requires one.
        /// </summary>
        private VserverLoginBannerInfo QueryField;
        /// <summary>
        /// The flags for the two lists are separate, so each list can be requested on its own.
        /// </summary>
        private Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// Plain string; the result type returns a next-tag string of the same kind.
        /// </summary>
        private string TagField;

        /// <summary>
        ///Attribute: continue-on-failure
        /// </summary>
        [XmlElement("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set
            {
                this.ContinueOnFailureField = value;
                // Raised for null too; reset ContinueOnFailureSpecified to drop the element.
                this.ContinueOnFailureSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: max-failure-count
        /// </summary>
        [XmlElement("max-failure-count")]
        public Nullable<long> MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set
            {
                this.MaxFailureCountField = value;
                // Same rule: any assignment marks max-failure-count for output.
                this.MaxFailureCountSpecified = true;
            }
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
                this.MaxRecordsSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: message
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get { return this.MessageField; }
            set { this.MessageField = value; }
        }


        /// <summary>
        ///Attribute: query
        /// </summary>
        [XmlElement("query")]
        public VserverLoginBannerInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }


        /// <summary>
        ///Attribute: return-failure-list
        /// </summary>
        [XmlElement("return-failure-list")]
        public Nullable<bool> ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set
            {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: return-success-list
        /// </summary>
        [XmlElement("return-success-list")]
        public Nullable<bool> ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set
            {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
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

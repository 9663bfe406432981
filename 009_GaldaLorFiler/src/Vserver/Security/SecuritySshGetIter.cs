/*
 * Request model for the security-ssh-get-iter call, shaped for XmlSerializer: the root element is
 * security-ssh-get-iter and each property maps to one child element. It derives from NaApi
 * parameterized by SecuritySshGetIterResult, which pairs the request with the type used for its
 * reply. DesiredAttributes and Query share the SecuritySshInfo type, and MaxRecords has a
 * companion flag that decides whether its element is written.
 */
namespace GaldaLor.Filer.Vserver.Security
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] security-ssh-get-iter API
    /// </summary>
    [XmlRoot("security-ssh-get-iter")]
    public partial class SecuritySshGetIter : NaApi<SecuritySshGetIterResult>
    {
        /// <summary>
        /// Null leaves desired-attributes out of the XML, because XmlSerializer skips null
        /// references on plain elements.
        /// </summary>
        private SecuritySshInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer treats a public bool named MaxRecordsSpecified as the switch for
        /// MaxRecords: while it is false the element is left out, and on reading the serializer
        /// sets it when the element is present. XmlIgnore keeps the flag itself off the wire.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SecuritySshInfo QueryField;
        private string TagField;

        /// <summary>
        ///Attribute: desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public SecuritySshInfo DesiredAttributes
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
                // Any assignment, null included, turns the flag on, so clearing it again takes a
                // direct write to MaxRecordsSpecified.
                this.MaxRecordsSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: query
        /// </summary>
        [XmlElement("query")]
        public SecuritySshInfo Query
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

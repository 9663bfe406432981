/*
 * Request model for vscan-scanner-pool-get-iter, serialized under that root and answered by
 * VscanScannerPoolGetIterResult. DesiredAttributes and Query both take a VscanScannerPoolInfo, Tag
 * is a plain string and MaxRecords is a nullable long guarded by its own Specified flag.
 */
namespace GaldaLor.Filer.Vserver.Vscan
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] vscan-scanner-pool-get-iter API
    /// </summary>
    [XmlRoot("vscan-scanner-pool-get-iter")]
    public partial class VscanScannerPoolGetIter : NaApi<VscanScannerPoolGetIterResult>
    {
        /// <summary>
        /// Null leaves desired-attributes out, since XmlSerializer skips null references on plain
        /// elements.
        /// </summary>
        private VscanScannerPoolInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// Decides whether max-records is written; it is false on a new object, so the element
        /// stays out until the setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VscanScannerPoolInfo QueryField;
        /// <summary>
        /// Null omits tag; the result type returns a next-tag string of the same kind.
        /// </summary>
        private string TagField;

        /// <summary>
        ///Attribute: desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public VscanScannerPoolInfo DesiredAttributes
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
                // Raised on every assignment, including null.
                this.MaxRecordsSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: query
        /// </summary>
        [XmlElement("query")]
        public VscanScannerPoolInfo Query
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

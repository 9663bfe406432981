/*
 * Reply model for vscan-scanner-pool-get-iter, read from a results root: a list of
 * VscanScannerPoolInfo records plus a next-tag string and a num-records count.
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
    /// Results object of vscan-scanner-pool-get-iter API
    /// </summary>
	[XmlRoot("results")]
	public partial class VscanScannerPoolGetIterResult : ApiResult
	{
        /// <summary>
        /// Filled from the attributes-list wrapper, one array item per vscan-scanner-pool-info
        /// child; null if the wrapper is absent.
        /// </summary>
        private VscanScannerPoolInfo[] AttributesListField;
        /// <summary>
        /// Plain string copied from next-tag; null when that element is absent.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Nullable with no Specified flag, so it is null when num-records is missing; test
        /// HasValue before use.
        /// </summary>
        private Nullable<long> NumRecordsField;

        /// <summary>
        ///Attribute: attributes-list
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("vscan-scanner-pool-info")]
        public VscanScannerPoolInfo[] AttributesList
        {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }


        /// <summary>
        ///Attribute: next-tag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }


        /// <summary>
        ///Attribute: num-records
        /// </summary>
        [XmlElement("num-records")]
        public Nullable<long> NumRecords
        {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }


	}
}

/*
 * Reply model for snapmirror-history-get-iter, read from a results root: a list of
 * SnapmirrorHistoryInfo records plus a next-tag string and a num-records count.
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
    /// Results object of snapmirror-history-get-iter API
    /// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorHistoryGetIterResult : ApiResult
	{
        /// <summary>
        /// Filled from the attributes-list wrapper, one array item per snapmirror-history-info
        /// child; it stays null if the wrapper is absent.
        /// </summary>
        private SnapmirrorHistoryInfo[] AttributesListField;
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
        [XmlArrayItem("snapmirror-history-info")]
        public SnapmirrorHistoryInfo[] AttributesList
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

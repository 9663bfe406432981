/*
 * Paged query for iSCSI initiator security entries. The request carries a filter, a selection of
 * attributes, a record limit and a tag, and the reply returns matching entries with a next tag and
 * a count. The returned NextTag and the request Tag are both plain strings, so one reply's NextTag
 * can be passed back unchanged as the next request's Tag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Iscsi {
    [XmlRoot("iscsi-initiator-auth-get-iter")]
    public class IscsiInitiatorAuthGetIter: NaApi<IscsiInitiatorAuthGetIterResult> {
        /// <summary>
        /// DesiredAttributes and Query share the IscsiSecurityEntryInfo type, so the same record
        /// shape is sent both as the desired-attributes element and as the query element.
        /// </summary>
        [XmlElement("desired-attributes")]
        public IscsiSecurityEntryInfo DesiredAttributes { get; set; }

        private Nullable<Int64> _maxRecords;
        [XmlElement("max-records")]
        public Nullable<Int64> MaxRecords { get { return _maxRecords; } set { _maxRecords = value; MaxRecordsSpecified = true; } } public bool MaxRecordsSpecified = false;

        [XmlElement("query")]
        public IscsiSecurityEntryInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class IscsiInitiatorAuthGetIterResult: ApiResult {
        /// <summary>
        /// Entries arrive wrapped in attributes-list, one iscsi-security-entry-info child each; if
        /// the wrapper is absent the array stays null.
        /// </summary>
        [XmlArrayItem("iscsi-security-entry-info", Type = typeof (IscsiSecurityEntryInfo))]
        [XmlArray("attributes-list")]
        public IscsiSecurityEntryInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public Nullable<Int64> NumRecords { get; set; }
    }
}

/*
 * Requests quota entries with one optional include-output-entry flag and maps the reply's
 * quota-entries wrapper, which holds quota-entry items, into an array of QuotaEntry. A missing
 * wrapper leaves the array null.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("quota-list-entries", Namespace="", IsNullable=false)]
    public partial class QuotaListEntries : NaApi<QuotaListEntriesResult> {
        private bool? IncludeOutputEntryField;
        /// <summary>
        /// The flag element is sent only once IncludeOutputEntry has been assigned. For example, a
        /// new QuotaListEntries with nothing set adds no child element of its own to
        /// quota-list-entries, while IncludeOutputEntry = false sends the element with false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncludeOutputEntrySpecified;
        [System.Xml.Serialization.XmlElement("include-output-entry")]
        public bool? IncludeOutputEntry
        {
            get { return IncludeOutputEntryField; }
            set { 
                IncludeOutputEntryField = value; 
                IncludeOutputEntrySpecified = true;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class QuotaListEntriesResult : ApiResult {
        private QuotaEntry[] QuotaEntriesField;
        [System.Xml.Serialization.XmlArrayAttribute("quota-entries", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("quota-entry", Namespace="")]
        public QuotaEntry[] QuotaEntries
        {
            get { return QuotaEntriesField; }
            set { QuotaEntriesField = value; }
        }
    }
}

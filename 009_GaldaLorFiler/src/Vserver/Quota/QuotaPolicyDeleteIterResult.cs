/*
 * Holds the results reply to a quota policy delete-iter request as XmlSerializer maps it:
 * per-policy outcome arrays, success and failure counts, and a paging tag. Each nullable count
 * pairs with a public Specified flag that its setter raises, and that flag decides whether the
 * element is written on output.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Quota {
    [XmlRoot("results")]
    public partial class QuotaPolicyDeleteIterResult: ApiResult {
        private GaldaLor.Filer.Vserver.Quota.QuotaPolicyDeleteIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself; XmlSerializer finds it by name, emits
        /// num-failed only while it is true, and sets it when the element is parsed.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Vserver.Quota.QuotaPolicyDeleteIterInfo[] SuccessListField;
        /// <summary>
        /// The items sit inside a failure-list wrapper, one quota-policy-delete-iter-info element
        /// each; the array stays null when the reply has no wrapper.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("quota-policy-delete-iter-info")]
        public GaldaLor.Filer.Vserver.Quota.QuotaPolicyDeleteIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }

        /// <summary>
        /// The next-tag value to be used on the next call to get the next
        /// set of records. If this element is ommitted or the value empty,
        /// there are no more records.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [XmlElement("num-failed")]
        public long? NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                // This is raised on every assignment, null included, and the setter never clears
                // it, so the element stays marked for output until the flag is reset directly.
                this.NumFailedSpecified = true;
            }
        }

        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }

        [XmlArray("success-list")]
        [XmlArrayItem("quota-policy-delete-iter-info")]
        public GaldaLor.Filer.Vserver.Quota.QuotaPolicyDeleteIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}

using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    /// <summary>
    /// <p>Display the export list of the active filer system exports.</p>
    /// </summary>
    [XmlRoot("nfs-exportfs-list-rules-2")]
    public partial class NfsExportfsListRules2 : NaApi<NfsExportfsListRules2Result> {
        private Nullable<bool> PersistentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
        [XmlElement("pathname")]
        public string Pathname {
            get;
            set;
        }

        [XmlElement("persistent")]
        public Nullable<bool> Persistent {
            get {
                return PersistentField;
            }
            // Any assignment, null included, raises PersistentSpecified, and no setter here lowers
            // it.
            set {
                PersistentField = value;
                PersistentSpecified = true;
            }
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API nfs-exportfs-list-rules-2
    /// </summary>
    [XmlRoot("results")]
    public class NfsExportfsListRules2Result : ApiResult {
        /// <summary>
        /// Each rule arrives as an exports-rule-info-2 child of rules. If the response has no rules
        /// element, the array stays null.
        /// </summary>
        [XmlArray("rules"), XmlArrayItem("exports-rule-info-2")]
        public ExportsRuleInfo2[] Rules {
            get;
            set;
        }

    }
}

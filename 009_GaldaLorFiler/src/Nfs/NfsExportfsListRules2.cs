using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    /// <summary>
    /// Returns /etc/exports text, by default parsed. Note that with
    /// WAFL-on-WAFL, the host filer's /etc/exports is used, which does not
    /// distinguish between different guests. eg /vol/vol0 is not a distinct
    /// export from /vol/aggr3/guest1root/vol0.
    /// </summary>
    [XmlRoot("nfs-exportfs-list-rules-2")]
    public partial class NfsExportfsListRules2 : NaApi<NfsExportfsListRules2Result> {
        
        
        /// <summary>
        /// Leaving this null omits &lt;pathname&gt;, so the request is not narrowed to one export.
        /// When it is set, the server ignores Persistent.
        /// </summary>
        private string PathnameField;
        
        /// <summary>
        /// If specified, print rules for this exportname only. Note: Special
        /// characters specific to XML must be escaped using XML rules. If the
        /// path exists in the persistent files, but not in memory,
        /// &lt;exports-rule-info-2&gt; containing &lt;persistent&gt; false are
        /// returned.
        /// </summary>
        [XmlElement("pathname")]
        public string Pathname {
            get {
                return this.PathnameField;
            }
            set {
                this.PathnameField = value;
            }
        }
        
        private System.Nullable<bool> PersistentField;
        
        /// <summary>
        /// If set to &quot;true&quot;, only exports specified in NFS persistent
        /// are returned. Defaults to &quot;false&quot;. This element is ignored
        /// if [pathname] is specified.
        /// </summary>
        [XmlElement("persistent")]
        public System.Nullable<bool> Persistent {
            get {
                return this.PersistentField;
            }
            set {
                // PersistentSpecified is set along with the value. Without it the serializer never
                // writes <persistent>, and the server default of false applies.
                this.PersistentField = value;
                this.PersistentSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool PersistentSpecified {
            // Read by name by XmlSerializer to decide whether <persistent> is written. It also
            // turns true when a response holding <persistent> is read.
            get;
            set;
        }
    }
}

/*
 * Defines two NFS request and reply pairs. NfsStatsTopClientsListIterStart sends an optional
 * maxclients count and gets back a record count and a tag string. NfsExportfsAppendRules sends an
 * array of export rules with two optional booleans and gets back two arrays of pathnames. The
 * optional value-type parameters use XmlIgnore'd Specified flags that their setters raise, so each
 * such element is written only after its property is assigned.
 */
namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("nfs-stats-top-clients-list-iter-start")]
    public partial class NfsStatsTopClientsListIterStart : GaldaLor.NaApi<GaldaLor.Filer.Nfs.NfsStatsTopClientsListIterStartResult> {
        /// <summary>
        /// False until Maxclients is assigned, so a new request omits maxclients entirely.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxclientsSpecified;
        private System.Nullable<long> maxclientsField;

        [System.Xml.Serialization.XmlElementAttribute("maxclients")]
        public System.Nullable<long> Maxclients {
            get {
                return this.maxclientsField;
            }
            set {
                this.maxclientsField = value;
                this.MaxclientsSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NfsStatsTopClientsListIterStartResult : GaldaLor.ApiResult {
        private System.Nullable<long> recordsField;

        /// <summary>
        /// Tag is kept as an opaque string. Records is nullable, so a reply without records reads
        /// back as null rather than 0.
        /// </summary>
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
                return this.recordsField;
            }
            set {
                this.recordsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("nfs-exportfs-append-rules")]
    public partial class NfsExportfsAppendRules : GaldaLor.NaApi<GaldaLor.Filer.Nfs.NfsExportfsAppendRulesResult> {
        /// <summary>
        /// Flags cover only persistent and verbose. Rules is an array and is left out only when it
        /// is null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        private System.Nullable<bool> persistentField;

        private GaldaLor.Filer.Nfs.ExportsRuleInfo[] rulesField;

        private System.Nullable<bool> verboseField;
        
        [System.Xml.Serialization.XmlElementAttribute("persistent")]
        public System.Nullable<bool> Persistent {
            get {
                return this.persistentField;
            }
            set {
                this.persistentField = value;
                this.PersistentSpecified = true;
            }
        }
        
        /// <summary>
        /// Each ExportsRuleInfo becomes one exports-rule-info element inside a rules wrapper. An
        /// empty array still writes the wrapper, with no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("rules")]
        [System.Xml.Serialization.XmlArrayItemAttribute("exports-rule-info", typeof(GaldaLor.Filer.Nfs.ExportsRuleInfo))]
        public GaldaLor.Filer.Nfs.ExportsRuleInfo[] Rules {
            get {
                return this.rulesField;
            }
            set {
                this.rulesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("verbose")]
        public System.Nullable<bool> Verbose {
            get {
                return this.verboseField;
            }
            set {
                this.verboseField = value;
                this.VerboseSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NfsExportfsAppendRulesResult : GaldaLor.ApiResult {
        /// <summary>
        /// Both reply arrays reuse PathnameInfo from the Snaplock namespace, with each item read
        /// from a pathname-info element. Exported and loaded paths arrive in separate wrappers, and
        /// either array stays null if its wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Snaplock.PathnameInfo[] exportedPathnamesField;

        private GaldaLor.Filer.Snaplock.PathnameInfo[] loadedPathnamesField;
        
        [System.Xml.Serialization.XmlArrayAttribute("exported-pathnames")]
        [System.Xml.Serialization.XmlArrayItemAttribute("pathname-info", typeof(GaldaLor.Filer.Snaplock.PathnameInfo))]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] ExportedPathnames {
            get {
                return this.exportedPathnamesField;
            }
            set {
                this.exportedPathnamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("loaded-pathnames")]
        [System.Xml.Serialization.XmlArrayItemAttribute("pathname-info", typeof(GaldaLor.Filer.Snaplock.PathnameInfo))]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] LoadedPathnames {
            get {
                return this.loadedPathnamesField;
            }
            set {
                this.loadedPathnamesField = value;
            }
        }
    }
}

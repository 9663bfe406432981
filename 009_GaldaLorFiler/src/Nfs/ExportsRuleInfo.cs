using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Nfs
{

    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("exports-rule-info")]
    public partial class ExportsRuleInfo : NaSerializable
    {
        private string ActualPathnameField;
        private string AnonField;
        private global::System.Nullable<bool> NosuidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NosuidSpecified;
        private string PathnameField;
        private ExportsHostnameInfo[] ReadOnlyField;
        private ExportsHostnameInfo[] ReadWriteField;
        private ExportsHostnameInfo[] RootField;
        private SecFlavorInfo[] SecFlavorField;
        #region Properties
        /// <summary>
        /// <para>Actual filesystem path relative to the SVM root.</para>
        /// </summary>
        [XmlElement("actual-pathname")]
        public string ActualPathname 
        { 
            get { return this.ActualPathnameField; }
            set 
            { 
                // The real filesystem path relative to the SVM root, which may differ from
                // Pathname in the exports file.
                this.ActualPathnameField = value;
            } 
        }

        /// <summary>
        /// <para>The uid of the root on the client is mapped to this uid. If this is 65535(special value) then requests from root are denied.</para>
        /// </summary>
        [XmlElement("anon")]
        public string Anon 
        { 
            get { return this.AnonField; }
            set 
            { 
                // Kept as a string, not a number. A value of 65535 means requests from root are
                // denied rather than mapped.
                this.AnonField = value;
            } 
        }

        /// <summary>
        /// <para>It disables setuid on this filesystem.</para>
        /// </summary>
        [XmlElement("nosuid")]
        public global::System.Nullable<bool> Nosuid 
        { 
            get { return this.NosuidField; }
            set 
            { 
                this.NosuidField = value;
                // Any assignment, null included, sets NosuidSpecified true.
                this.NosuidSpecified = true;
            } 
        }

        /// <summary>
        /// <para>Pathname present in the exports file relative to the SVM root.</para>
        /// </summary>
        [XmlElement("pathname")]
        public string Pathname 
        { 
            get { return this.PathnameField; }
            set 
            { 
                // The name as it appears in the exports file, relative to the SVM root. Compare
                // ActualPathname.
                this.PathnameField = value;
            } 
        }

        /// <summary>
        /// <para>List of hosts that are given read-only access to the filesystem.</para>
        /// </summary>
        [XmlArray("read-only")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadOnly 
        { 
            get { return this.ReadOnlyField; }
            set 
            { 
                // Hosts map to exports-hostname-info items inside read-only. Null means the
                // element was absent.
                this.ReadOnlyField = value;
            } 
        }

        /// <summary>
        /// <para>List of hosts that are given read-write access to the filesystem.</para>
        /// </summary>
        [XmlArray("read-write")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadWrite 
        { 
            get { return this.ReadWriteField; }
            set 
            { 
                // Hosts map to exports-hostname-info items inside read-write.
                this.ReadWriteField = value;
            } 
        }

        /// <summary>
        /// <para>List of hosts that are given root access to the filesystem.</para>
        /// </summary>
        [XmlArray("root")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] Root 
        { 
            get { return this.RootField; }
            set 
            { 
                // Hosts map to exports-hostname-info items inside root.
                this.RootField = value;
            } 
        }

        /// <summary>
        /// <para>Lists the supported authentication mechanisms for the associated NFS export.</para>
        /// </summary>
        [XmlArray("sec-flavor")]
        [XmlArrayItem("sec-flavor-info")]
        public SecFlavorInfo[] SecFlavor 
        { 
            get { return this.SecFlavorField; }
            set 
            { 
                // Security flavors map to sec-flavor-info items inside sec-flavor.
                this.SecFlavorField = value;
            } 
        }
        #endregion
    }
}

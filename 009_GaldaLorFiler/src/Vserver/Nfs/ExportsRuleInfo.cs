/*
 * Maps one exports-rule-info element: two path strings, an anon string, a tri-state nosuid flag
 * and four lists, three of hostname entries and one of security flavors. Each list sits inside its
 * own wrapper element with exports-hostname-info or sec-flavor-info items. Null strings and arrays
 * are skipped when writing, while nosuid is written only while NosuidSpecified is true, which the
 * Nosuid setter raises.
 */
namespace GaldaLor.Filer.Vserver.Nfs
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("exports-rule-info")]
    public partial class ExportsRuleInfo : GaldaLor.NaSerializable
    {
        private string ActualPathnameField;
        private string AnonField;
        private bool? NosuidField;
        /// <summary>
        /// Public so a caller can clear it to drop nosuid from the output again; XmlSerializer sets
        /// it to true when it reads a nosuid element, and it stays false when the element is
        /// absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NosuidSpecified;
        private string PathnameField;
        /// <summary>
        /// Null omits the read-only wrapper; an empty array writes an empty wrapper, and reading
        /// keeps the same split, giving null for a missing wrapper and a zero-length array for an
        /// empty one.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] ReadOnlyField;
        private GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] ReadWriteField;
        private GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] RootField;
        /// <summary>
        /// Uses the same SecFlavorInfo item type as NfsGetSupportedSecFlavorsResult.SecFlavor, so
        /// entries from that reply can be assigned here directly.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nfs.SecFlavorInfo[] SecFlavorField;
        [System.Xml.Serialization.XmlElement("actual-pathname")]
        public string ActualPathname
        {
            get
            {
                return this.ActualPathnameField;
            }
            set
            {
                this.ActualPathnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("anon")]
        public string Anon
        {
            get
            {
                return this.AnonField;
            }
            set
            {
                this.AnonField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("nosuid")]
        public bool? Nosuid
        {
            get
            {
                return this.NosuidField;
            }
            set
            {
                this.NosuidField = value;
                // Raised even when null is assigned, so the flag records that the setter ran, not
                // that a value exists.
                this.NosuidSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElement("pathname")]
        public string Pathname
        {
            get
            {
                return this.PathnameField;
            }
            set
            {
                this.PathnameField = value;
            }
        }

        [System.Xml.Serialization.XmlArray("read-only")]
        [System.Xml.Serialization.XmlArrayItem("exports-hostname-info")]
        public GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] ReadOnly
        {
            get
            {
                return this.ReadOnlyField;
            }
            set
            {
                this.ReadOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlArray("read-write")]
        [System.Xml.Serialization.XmlArrayItem("exports-hostname-info")]
        public GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] ReadWrite
        {
            get
            {
                return this.ReadWriteField;
            }
            set
            {
                this.ReadWriteField = value;
            }
        }

        [System.Xml.Serialization.XmlArray("root")]
        [System.Xml.Serialization.XmlArrayItem("exports-hostname-info")]
        public GaldaLor.Filer.Vserver.Nfs.ExportsHostnameInfo[] Root
        {
            get
            {
                return this.RootField;
            }
            set
            {
                this.RootField = value;
            }
        }

        [System.Xml.Serialization.XmlArray("sec-flavor")]
        [System.Xml.Serialization.XmlArrayItem("sec-flavor-info")]
        public GaldaLor.Filer.Vserver.Nfs.SecFlavorInfo[] SecFlavor
        {
            get
            {
                return this.SecFlavorField;
            }
            set
            {
                this.SecFlavorField = value;
            }
        }
    }

}

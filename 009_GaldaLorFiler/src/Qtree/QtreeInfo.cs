using System.Xml.Serialization;

namespace GaldaLor.Filer.Qtree
{
    /// <summary>
    /// Qtree object.
    /// <para>
    /// Clustered Data ONTAP; Attributes: read-only</para>
    /// </summary>
    [XmlRoot("qtree-info")]
    public partial class QtreeInfo : NaSerializable
    {
        private string ExportPolicyField;
        private int? IdField;
        private bool? IsExportPolicyInheritedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsExportPolicyInheritedSpecified;
        private string ModeField;
        private string OplocksField;
        private string OwningVfilerField;
        private string QtreeField;
        private string SecurityStyleField;
        private string StatusField;
        private string VolumeField;
        /// <summary>
        /// <para>The name of the export policy for the qtree.</para>
        /// <para>
        /// Attributes: non-creatable, non-modifiable</para>
        /// </summary>
        [XmlElement("export-policy")]
        public string ExportPolicy
        {
            // Fields marked non-creatable and non-modifiable are reported by the filer. Setting
            // them here changes only this object.
            get
            {
                return ExportPolicyField;
            }
            set
            {
                ExportPolicyField = value;
            }
        }

        /// <summary>
        /// <para>Fields that are non-creatable, non-modifiable and non-sortable</para>
        /// </summary>
        [XmlElement("id")]
        public int? Id
        {
            get
            {
                return IdField;
            }
            set
            {
                IdField = value;
            }
        }

        /// <summary>
        /// <para>A value of "true", "yes", "y", "1", or "on" indicates
        /// that the export policy is inherited from the volume containing
        /// the qtree.</para>
        /// <para>
        /// Attributes: non-creatable, non-modifiable</para>
        /// </summary>
        [XmlElement("is-export-policy-inherited")]
        public bool? IsExportPolicyInherited
        {
            // XmlSerializer reads bool as xs:boolean, which accepts only "true", "false", "1" and
            // "0".
            get
            {
                return IsExportPolicyInheritedField;
            }
            set
            {
                IsExportPolicyInheritedField = value;
                // Any assignment, null included, marks the element as specified.
                IsExportPolicyInheritedSpecified = true;
            }
        }

        /// <summary>
        /// <para>The UNIX-style permissions for the qtree.  Valid
        /// formats are octal (e.g. "0755") or symbolic (e.g. "rwxr-xr-x").</para>
        /// </summary>
        [XmlElement("mode")]
        public string Mode
        {
            // The mode stays a string so the octal and symbolic forms both pass through unchanged.
            // Parsing "0755" as a base-10 integer gives 755, while its octal value is 493.
            get
            {
                return ModeField;
            }
            set
            {
                ModeField = value;
            }
        }

        /// <summary>
        /// <para>If this is "enabled", this qtree is permitted to use SMB
        /// (CIFS) opportunistic locks. If this is "disabled", all files in
        /// this qtree are prohibited from using SMB opportunistic locks. If
        /// this is "inherited", the qtree is permitted to use SMB
        /// opportunistic locks, but the default for any file in the qtree is
        /// to prohibit SMB opportunistic locks; however, the default setting
        /// may be overridden by cifs.oplocks.enable or similar options
        /// pertaining to opportunistic lock support.</para>
        /// </summary>
        [XmlElement("oplocks")]
        public string Oplocks
        {
            // Compare against "enabled", "disabled" or "inherited" as text, since no enum is
            // applied here.
            get
            {
                return OplocksField;
            }
            set
            {
                OplocksField = value;
            }
        }

        /// <summary>
        /// <para>The name of the Vserver owning this qtree.</para>
        /// <para>
        /// Attributes: non-creatable, non-modifiable</para>
        /// </summary>
        [XmlElement("owning-vfiler")]
        public string OwningVfiler
        {
            // The Vserver name arrives under the owning-vfiler element name.
            get
            {
                return OwningVfilerField;
            }
            set
            {
                OwningVfilerField = value;
            }
        }

        /// <summary>
        /// <para>The name of the qtree</para>
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree
        {
            get
            {
                return QtreeField;
            }
            set
            {
                QtreeField = value;
            }
        }

        /// <summary>
        /// <para>The security style for the qtree.  Valid formats are "ntfs",
        /// "mixed", or "unix" (case-insensitive).  "ntfs" style represents NTFS-only or
        /// Windows-only.  "mixed" style represents mixed/both Windows and UNIX/NFS.
        /// "unix" style represents UNIX/NFS only.</para>
        /// </summary>
        [XmlElement("security-style")]
        public string SecurityStyle
        {
            // Values are case-insensitive, so compare with an ignore-case comparison, not exact
            // equality.
            get
            {
                return SecurityStyleField;
            }
            set
            {
                SecurityStyleField = value;
            }
        }

        /// <summary>
        /// <para>The read-only status of the qtree. Possible values are:
        /// "normal", "snapmirrored", or "vol-copy".</para>
        /// <para>
        /// Attributes: non-creatable, non-modifiable</para>
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            // Any status other than "normal" marks a qtree that is snapmirrored or under volume
            // copy.
            get
            {
                return StatusField;
            }
            set
            {
                StatusField = value;
            }
        }

        /// <summary>
        /// <para>The name of the flexible volume or traditional volume that
        /// contains the qtree.</para>
        /// <para>
        /// Attributes: non-creatable, non-modifiable</para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // This can be a flexible or a traditional volume. Together with Qtree it locates the
            // qtree.
            get
            {
                return VolumeField;
            }
            set
            {
                VolumeField = value;
            }
        }
    }
}

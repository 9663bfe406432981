namespace GaldaLor.Filer.Vserver.Qtree
{
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("qtree-info")]
    public partial class QtreeInfo : NaSerializable
    {
        private bool? IsExportPolicyInheritedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsExportPolicyInheritedSpecified;

        /// <summary>
        /// <para>Is export_policy effective for this qtree. Fetch only.</para>
        /// </summary>
        [XmlElement("export-policy")]
        public string ExportPolicy { get; set; }

        /// <summary>
        /// <para>Qtree ID of this qtree. Fetch only.</para>
        /// </summary>
        [XmlElement("id")]
        public int? Id { get; set; }

        /// <summary>
        /// <para>Is this qtree using export_policy set on volume or its
        /// own export_policy? Fetch only.</para>
        /// </summary>
        [XmlElement("is-export-policy-inherited")]
        public bool? IsExportPolicyInherited
        {
            // Reads a backing field rather than an auto-property, so the setter below is the one
            // place that keeps the value and its Specified flag in step.
            get { return IsExportPolicyInheritedField; }
            set
            {
                IsExportPolicyInheritedField = value;
                // Any assignment, null included, sets the flag. The flag therefore records that
                // the member was assigned, not that it holds a value, and nothing in this setter
                // lowers it again. The other members are plain strings or an int? with no flag.
                IsExportPolicyInheritedSpecified = true;
            }
        }
        
        /// <summary>
        /// <para>Mode bits of qtree represented in octal number form.
        /// For example, cluster1::> security file modify -vserver vs
        /// -file /vol/vol1/qtest/ -access-type data -acl-mode chmod -acl-chmod-bits 777
        /// cluster1::> qtree create -qtree
        /// qtest -vserver vs -volume vol1 -security-style unix -unix-permissions
        /// 755 cluster1::> qtree show -qtree qtest -fields unix-permissions,mode
        /// vserver volume qtree unix-permissions mode ------- ------ ------ ---------------
        /// ---- vs vol1 qtest ---rwxr-xr-x 0755</para>
        /// </summary>
        [XmlElement("mode")]
        public string Mode { get; set; }
        
        /// <summary>
        /// <para>oplock setting of qtree. Can be one of disabled, enabled or
        /// inherit.</para>
        /// </summary>
        [XmlElement("oplocks")]
        public string Oplocks { get; set; }
        
        /// <summary>
        /// <para>Qtree name.</para>
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree { get; set; }
        
        /// <summary>
        /// <para>Qtree's security style, can be one of mixed, ntfs or unix.</para>
        /// </summary>
        [XmlElement("security-style")]
        public string SecurityStyle { get; set; }
        
        /// <summary>
        /// <para>Status of this qtree. Can be one of normal, deleted or invalid.</para>
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }
        
        /// <summary>
        /// <para>Volume containing the qtree.</para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
        
        /// <summary>
        /// <para>Vserver containing the qtree.</para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}

using System;

namespace GaldaLor.Filer.Cluster.StorageDisk
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("disk-metrocluster-info")]
    public partial class DiskMetroclusterInfo : NaSerializable
    {
        private global::System.Nullable<bool> IsLocalAttachField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAttachSpecified;
        /// <summary>
        ///<para>
        ///True if disk is local to the disk shelf, false if HA-paired with the
        ///disk shelf
        ///</para>
        ///<para>Properties: bool, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-local-attach")]
        public global::System.Nullable<bool> IsLocalAttach
        {
            get
            {
                return this.IsLocalAttachField;
            }
            set
            {
                this.IsLocalAttachField = value;
                // Raised on any assignment, null included. A value is written as "true" or
                // "false".
                this.IsLocalAttachSpecified = true;
            }
        }
    }
}

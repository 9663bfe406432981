using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Snapshot autodeletion configuration info
    /// </summary>
    [XmlRoot("snap-autodelete-info")]
    public class SnapAutodeleteInfo : NaSerializable
    {
        /// <summary>
        /// Commitment level of snapshot deletion
        /// </summary>
        [XmlElement("commitment")]
        public string Commitment { get; set; }

        /// <summary>
        /// Defer_delete option
        /// </summary>
        [XmlElement("defer-delete")]
        public string DeferDelete { get; set; }

        /// <summary>
        /// Deleteorder option
        /// </summary>
        [XmlElement("delete-order")]
        public string DeleteOrder { get; set; }

        /// <summary>
        /// Destroylist option
        /// </summary>
        [XmlElement("destroy-list")]
        public string DestroyList { get; set; }

        /// <summary>
        /// Prefix option
        /// </summary>
        [XmlElement("prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// On/Off status
        /// </summary>
        [XmlElement("state")]
        public string State { get; set; }

        /// <summary>
        /// Target_free_space option
        /// </summary>
        [XmlElement("target-free-space")]
        public int? TargetFreeSpace { get; set; }

        /// <summary>
        /// Autodelete triggers
        /// </summary>
        [XmlElement("trigger")]
        public string Trigger { get; set; }
    }
}

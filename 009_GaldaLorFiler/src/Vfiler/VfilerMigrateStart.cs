using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Starts the migration of a remote vfiler to this system.
    /// </summary>
    [XmlRoot("vfiler-migrate-start")]
    public partial class VfilerMigrateStart : NaApi<VfilerMigrateStartResult>
    {
        private bool? SnapmirrorNotInitializeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorNotInitializeSpecified;
        /// <summary>
        /// The list of ipaddrs to use
        /// while migrating the remote vfiler.
        /// </summary>
        [XmlArray("ipaddrs")]
        [XmlArrayItem("ipaddr-info")]
        public IpaddrInfo[] Ipaddrs { get; set; }
        
        /// <summary>
        /// Authentication parameters of the remote VFiler.
        /// </summary>
        [XmlElement("remote-authentication-info")]
        public AuthenticationInfo RemoteAuthenticationInfo { get; set; }
        
        /// <summary>
        /// The location of the remote VFiler that is the source
        /// of the migration.
        /// </summary>
        [XmlElement("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation { get; set; }

        /// <summary>
        /// Whether the SnapMirror transfer is not to be initialized.
        /// </summary>
        [XmlElement("snapmirror-not-initialize")]
        public bool? SnapmirrorNotInitialize
        {
            // The flag is named in the negative: true means the transfer is not initialized.
            // Assigning false sends an explicit false, while leaving it unassigned omits the
            // element.
            get { return SnapmirrorNotInitializeField; }
            set
            {
                SnapmirrorNotInitializeField = value;
                SnapmirrorNotInitializeSpecified = true;
            }
        }
    }

    /// <summary>
    /// This reply has no fields of its own. Its type is chosen by the NaApi type argument of the
    /// request, not by the shared root name.
    /// </summary>
    [XmlRoot("results")]
    public class VfilerMigrateStartResult : ApiResult {}
}

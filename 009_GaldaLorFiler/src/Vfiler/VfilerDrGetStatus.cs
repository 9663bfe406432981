namespace GaldaLor.Filer.Vfiler
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the status of volumes and qtrees that are configured for SnapMirror disaster recovery.
    /// </summary>
    [XmlRoot("vfiler-dr-get-status")]
    public partial class VfilerDrGetStatus : GaldaLor.NaApi<GaldaLor.Filer.Vfiler.VfilerDrGetStatusResult>
    {
        private GaldaLor.Filer.Vfiler.VfilerLocation RemoteVfilerLocationField;
        /// <summary>
        /// The location of the remote vFiler unit.
        /// </summary>
        [XmlElement("remote-vfiler-location")]
        public GaldaLor.Filer.Vfiler.VfilerLocation RemoteVfilerLocation
        {
            // A null location leaves remote-vfiler-location out of the request. No default
            // location is filled in here.
            get
            {
                return this.RemoteVfilerLocationField;
            }
            set
            {
                this.RemoteVfilerLocationField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API suspends WAFL-level error check and correction (also known as WAFL scrub) feature on a specified volume.
    /// </summary>
    [XmlRoot("volume-scrub-suspend")]
    public partial class VolumeScrubSuspend : GaldaLor.NaApi<GaldaLor.Filer.Volume.VolumeScrubSuspendResult>
    {
        private string NameField;
        /// <summary>
        /// Name of the Volume to suspend WAFL scrub on.
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            // The volume is given by name, not by UUID. A null name leaves the element out, so the
            // request carries no target.
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
    }
}

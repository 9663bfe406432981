/*
 * Request that unmounts a volume by name, with an optional Force flag that is sent only once
 * assigned; the reply is the empty VolumeUnmountResult.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("volume-unmount")]
    public partial class VolumeUnmount : NaApi<VolumeUnmountResult>
    {
        /// <summary>
        /// XmlSerializer checks this switch before writing force, and the Force setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        #region Fields

        #region Force

        /// <summary>
        /// A bool?, so "not set" stays distinct from false.
        /// </summary>
        private bool? ForceField;

        /// <summary>
        /// <para>Force unmount operation even if there are outstanding
        /// file operations or the volume is busy.</para>
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // Assigning false still raises the flag, so force is written as false rather than
                // left out.
                this.ForceSpecified = true;
            }
        }

        #endregion

        #region VolumeName

        /// <summary>
        /// A null value leaves volume-name out of the request.
        /// </summary>
        private string VolumeNameField;

        /// <summary>
        /// <para>Volume name</para>
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            get
            {
                return this.VolumeNameField;
            }
            set
            {
                this.VolumeNameField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}

using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Clone
{
    /// <summary>
    /// This API is used to remove a file extension from the autodelete policy
    /// of a volume.
    /// </summary>
    [XmlRoot("clone-deletion-remove-extension")]
    public partial class CloneDeletionRemoveExtension : NaApi<CloneDeletionRemoveExtensionResult>
    {
        private string ExtensionsField;
        private string VolumeField;
        /// <summary>
        /// A single string, not an array, despite the plural element name extensions.
        /// </summary>
        [XmlElement("extensions")]
        public string Extensions
        {
            get
            {
                return this.ExtensionsField;
            }
            set
            {
                this.ExtensionsField = value;
            }
        }

        /// <summary>
        /// Volume is a plain string; null drops it from the request.
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }
    }
}

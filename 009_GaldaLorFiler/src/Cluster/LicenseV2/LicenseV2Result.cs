/*
 * Holds one license-v2-result element with three string fields (description, entry, errcode) for
 * the XmlSerializer, with no logic; a null field is omitted when written and stays null when the
 * element is absent.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.LicenseV2
{
    /// <summary>
    /// Data that contains the result of a license operation.
    /// </summary>
    [XmlRoot("license-v2-result")]
    public class LicenseV2Result : NaSerializable
    {
        
        
        private string DescriptionField;
        
        private string EntryField;
        
        /// <summary>
        /// The error code is kept as text, not a number, so callers compare it as a string and no
        /// numeric parsing can fail here.
        /// </summary>
        private string ErrcodeField;
        
        [XmlElement("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [XmlElement("entry")]
        public string Entry {
            get {
                return this.EntryField;
            }
            set {
                this.EntryField = value;
            }
        }
        
        [XmlElement("errcode")]
        public string Errcode {
            get {
                return this.ErrcodeField;
            }
            set {
                this.ErrcodeField = value;
            }
        }
    }
}

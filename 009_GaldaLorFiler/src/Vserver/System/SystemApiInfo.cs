/*
 * Describes one API by whether it streams, its license and its name, written as is-streaming,
 * license, name per Order 0 to 2. IsStreaming is the only member with a Specified flag. Its setter
 * raises that flag, so code that builds one of these must assign IsStreaming for the element to be
 * written.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.System
{
    [XmlRootAttribute("system-api-info", Namespace="", IsNullable=false)]
    public partial class SystemApiInfo : NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsStreamingSpecified;
    
        /// <summary>
        /// Nullable so that a reply without is-streaming gives null, not false.
        /// </summary>
        private bool? IsStreamingField;
    
        private string LicenseField;
    
        private string NameField;
    
        [XmlElementAttribute("is-streaming", Order=0)]
        public bool? IsStreaming {
            get {
                return this.IsStreamingField;
            }
            set {
                this.IsStreamingField = value;
                this.IsStreamingSpecified = true;
            }
        }
    
        [XmlElementAttribute("license", Order=1)]
        public string License {
            get {
                return this.LicenseField;
            }
            set {
                this.LicenseField = value;
            }
        }
    
        [XmlElementAttribute("name", Order=2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
}

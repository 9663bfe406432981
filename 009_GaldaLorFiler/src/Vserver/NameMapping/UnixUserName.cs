/*
 * Wraps a single user-name string in a unix-user-name XML element. The class only stores the
 * string, and a null name is omitted from the serialized output.
 */
namespace GaldaLor.Filer.Vserver.NameMapping {
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("unix-user-name")]
    public partial class UnixUserName : GaldaLor.NaSerializable {
        private string UserNameField;
        /// <summary>
        /// Element user-name
        /// </summary>
        [XmlElement("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
}

/*
 * Maps an access-rights-info element holding three strings: the rights, a Unix group name and a
 * user name. All three are reference types without Specified flags. Each is written only when
 * non-null, and on read it stays null when its element is missing.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
    [XmlRoot("access-rights-info")]
    public partial class AccessRightsInfo : NaSerializable {
        private string AccessRightsField;
        private string UnixGroupNameField;
        private string UserNameField;
        [XmlElement("access-rights")]
        public string AccessRights {
            get {
                return this.AccessRightsField;
            }
            set {
                this.AccessRightsField = value;
            }
        }

        [XmlElement("unix-group-name")]
        public string UnixGroupName {
            get {
                return this.UnixGroupNameField;
            }
            set {
                this.UnixGroupNameField = value;
            }
        }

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

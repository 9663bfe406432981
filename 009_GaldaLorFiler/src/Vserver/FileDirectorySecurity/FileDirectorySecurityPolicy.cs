using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("file-directory-security-policy")]
    public partial class FileDirectorySecurityPolicy : NaSerializable
    {
        private string PolicyNameField;
        private string VserverField;
        /// <summary>
        /// Name of the file directory security configured on the Vserver.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            // Paired with Vserver, because the name is one configured on that Vserver.
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }

        /// <summary>
        /// Vserver containing the file directory security.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}

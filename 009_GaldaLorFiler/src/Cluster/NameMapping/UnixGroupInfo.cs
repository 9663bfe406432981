/*
 * Maps one unix-group-info XML element to and from an object through XmlSerializer attributes: a
 * numeric group id, a name, member user names and a vserver, with each property simply reading or
 * writing its own backing field.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NameMapping
{
    /// <summary>
    /// The output for unix-group-info.
    /// </summary>
    [XmlRoot("unix-group-info")]
    public partial class UnixGroupInfo : NaSerializable
    {
        private long? GroupIdField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. The GroupId setter raises it, even when the
        /// value assigned is null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
        private string GroupNameField;
        private UnixUserName[] UsersField;
        private string VserverField;
        [XmlElement("group-id")]
        public long? GroupId
        {
            get { return this.GroupIdField; }
            set
            {
                this.GroupIdField = value;
                this.GroupIdSpecified = true;
            }
        }

        [XmlElement("group-name")]
        public string GroupName
        {
            get { return this.GroupNameField; }
            set { this.GroupNameField = value; }
        }

        /// <summary>
        /// Written as a &lt;users&gt; element that wraps one &lt;unix-user-name&gt; per array item.
        /// </summary>
        [XmlArray("users")]
        [XmlArrayItem("unix-user-name")]
        public UnixUserName[] Users
        {
            get { return this.UsersField; }
            set { this.UsersField = value; }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}

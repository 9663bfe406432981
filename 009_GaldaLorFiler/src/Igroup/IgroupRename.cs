/*
 * Request that renames an initiator group, sending the current name and the new name as two string
 * elements.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Igroup
{
    [XmlRoot("igroup-rename")]
    public partial class IgroupRename : NaApi<IgroupRenameResult>
    {
        private string InitiatorGroupNameField;
        /// <summary>
        /// Both names are plain strings. Nothing here checks that they differ or are non-empty.
        /// </summary>
        private string InitiatorGroupNewNameField;
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get { return this.InitiatorGroupNameField; }
            set { this.InitiatorGroupNameField = value; }
        }

        [XmlElement("initiator-group-new-name")]
        public string InitiatorGroupNewName
        {
            get { return this.InitiatorGroupNewNameField; }
            set { this.InitiatorGroupNewNameField = value; }
        }
    }
}

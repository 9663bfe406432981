/*
 * Request object for removing a CIFS local group by name. XmlSerializer writes GroupName as the
 * group-name child of the cifs-local-group-delete root, and the NaApi type argument ties the
 * request to CifsLocalGroupDeleteResult as its reply.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    /// <summary>
    /// This API deletes a CIFS local group.
    /// </summary>
    [XmlRoot("cifs-local-group-delete")]
    public partial class CifsLocalGroupDelete : NaApi<CifsLocalGroupDeleteResult>
    {
        private string GroupNameField;
        [XmlElement("group-name")]
        public string GroupName
        {
            get
            {
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
    }
}

/*
 * Request sent as iscsi-initiator-delete-auth with one initiator string, written only while it is
 * non-null. Its reply type is the empty IscsiInitiatorDeleteAuthResult.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-initiator-delete-auth")]
    public partial class IscsiInitiatorDeleteAuth : NaApi<IscsiInitiatorDeleteAuthResult>
    {
        private string InitiatorField;
        [XmlElement("initiator")]
        public string Initiator
        {
            get
            {
                return this.InitiatorField;
            }
            set
            {
                this.InitiatorField = value;
            }
        }
    }
}

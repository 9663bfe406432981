/*
 * Request with no members of its own, rooted at iscsi-node-get-name.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-node-get-name")] 
    public class IscsiNodeGetName : NaApi<IscsiNodeGetNameResult>
    { 
    }
}

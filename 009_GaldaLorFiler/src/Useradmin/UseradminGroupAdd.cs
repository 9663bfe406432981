/*
 * Request serialized as useradmin-group-add that wraps one nested UseradminGroupInfo under
 * useradmin-group; replies map to UseradminGroupAddResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "useradmin-group-add")]
    [Serializable]
    public class UseradminGroupAdd :
        GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminGroupAddResult>
    {
        [XmlElement("useradmin-group")]
        public GaldaLor.Filer.Useradmin.UseradminGroupInfo UseradminGroup { get; set; }
    }
}

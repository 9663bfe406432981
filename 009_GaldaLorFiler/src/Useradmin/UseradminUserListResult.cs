/*
 * Reply listing users as useradmin-user-info items inside a useradmin-users wrapper, read into an
 * array of UseradminUserInfo; the array is null when the wrapper is absent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class UseradminUserListResult : GaldaLor.ApiResult
    {
        [XmlArray("useradmin-users")]
        [XmlArrayItem("useradmin-user-info", IsNullable = false)]
        public GaldaLor.Filer.Useradmin.UseradminUserInfo[] UseradminUsers { get; set; }
    }
}

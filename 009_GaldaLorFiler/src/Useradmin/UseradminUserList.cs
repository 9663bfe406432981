/*
 * Request serialized as useradmin-user-list with optional group-name and user-name strings and a
 * verbose flag; replies map to UseradminUserListResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "useradmin-user-list")]
    [Serializable]
    public class UseradminUserList : GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminUserListResult>
    {
        [XmlElement("group-name")]
        public string GroupName { get; set; }

        [XmlElement("user-name")]
        public string UserName { get; set; }

        /// <summary>
        /// verbose is written only once Verbose has been assigned, which also raises this flag; a
        /// default instance leaves the element out.
        /// </summary>
        [XmlIgnore()]
        public bool VerboseSpecified { get; set; }

        private bool? _verbose;

        [XmlElement("verbose")]
        public bool? Verbose
        {
            get { return _verbose; }
            set { _verbose = value; VerboseSpecified = true; }
        }
    }
}

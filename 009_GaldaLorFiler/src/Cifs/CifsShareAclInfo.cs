/*
 * Carries one CIFS share's access list as an XML-serializable record: the share name plus a
 * user-acl-info wrapper of access-rights-info entries.
 */
namespace GaldaLor.Filer.Cifs
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("cifs-share-acl-info")]
    public class CifsShareAclInfo : NaSerializable
    {
        #region Fields

        #region ShareName

        /// <summary>
        /// Written only when non-null, because XmlSerializer omits null strings.
        /// </summary>
        private string ShareNameField;

        /// <summary>
        /// <para>CIFS share name</para>
        /// </summary>
        [XmlElement("share-name")]
        public string ShareName
        {
            get
            {
                return this.ShareNameField;
            }
            set
            {
                this.ShareNameField = value;
            }
        }

        #endregion

        #region UserAclInfo

        /// <summary>
        /// Null when the user-acl-info element is absent, and an empty array when it is present
        /// without entries; on serialization a null array writes no wrapper at all.
        /// </summary>
        private AccessRightsInfo[] UserAclInfoField;

        /// <summary>
        /// <para>CIFS share access-rights information struct</para>
        /// </summary>
        [XmlArray("user-acl-info")]
        [XmlArrayItem("access-rights-info")]
        public AccessRightsInfo[] UserAclInfo
        {
            get
            {
                return this.UserAclInfoField;
            }
            set
            {
                this.UserAclInfoField = value;
            }
        }

        #endregion

        #endregion
    }
}

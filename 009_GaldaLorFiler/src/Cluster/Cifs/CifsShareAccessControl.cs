using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
    /// <summary>
    /// ACL for a CIFS share.
    /// 
    ///     
    /// Note that a specific user can
    /// have multiple share ACLs.
    /// </summary>
    [XmlRoot("cifs-share-access-control")]
    public partial class CifsShareAccessControl : NaSerializable
    {
        private string PermissionField;
        private string ShareField;
        private string UserGroupTypeField;
        private string UserOrGroupField;
        private string VserverField;
        private string WinsidField;

        #region Properties
        /// <summary>
        /// <para>
        /// The permission element.
        /// </para>
        /// </summary>
        [XmlElement("permission")]
        public string Permission
        {
            // Permission is free text here, and this class enforces no set of values.
            get { return PermissionField; }
            set { PermissionField = value; }
        }

        /// <summary>
        /// <para>
        /// The share element.
        /// </para>
        /// </summary>
        [XmlElement("share")]
        public string Share
        {
            get { return ShareField; }
            set { ShareField = value; }
        }

        /// <summary>
        /// <para>
        /// The user-group-type element.
        /// </para>
        /// </summary>
        [XmlElement("user-group-type")]
        public string UserGroupType
        {
            get { return UserGroupTypeField; }
            set { UserGroupTypeField = value; }
        }

        /// <summary>
        /// <para>
        /// The user-or-group element.
        /// </para>
        /// </summary>
        [XmlElement("user-or-group")]
        public string UserOrGroup
        {
            // One user can hold several share ACLs, so UserOrGroup alone does not pick out an
            // entry. Read it together with Share and Vserver.
            get { return UserOrGroupField; }
            set { UserOrGroupField = value; }
        }

        /// <summary>
        /// <para>
        /// The vserver element.
        /// </para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }

        /// <summary>
        /// <para>
        /// The winsid element.
        /// </para>
        /// </summary>
        [XmlElement("winsid")]
        public string Winsid
        {
            // Winsid is a separate string from UserOrGroup, and nothing here keeps the two in
            // step.
            get { return WinsidField; }
            set { WinsidField = value; }
        }
        #endregion

    }
}

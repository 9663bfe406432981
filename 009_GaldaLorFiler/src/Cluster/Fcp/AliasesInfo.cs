using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fcp {
    /// <summary>
    /// WWPN aliases. Note that wwpn-alias-name is used for fcp zoning.
    /// Aliases are client-specified property.
    /// </summary>
    [XmlRoot("aliases-info")]
    public partial class AliasesInfo : NaSerializable
    {
        private string AliasesAliasField;
        private string AliasesWwpnField;
        private string VserverField;

        #region Properties
        /// <summary>
        /// <para>
        /// The aliases-alias element.
        /// </para>
        /// </summary>
        [XmlElement("aliases-alias")]
        public string AliasesAlias
        {
            // The alias is chosen by the client and used for FCP zoning. It stands for the WWPN in
            // AliasesWwpn within Vserver, and nothing here checks that either is set.
            get { return AliasesAliasField; }
            set { AliasesAliasField = value; }
        }

        /// <summary>
        /// <para>
        /// The aliases-wwpn element.
        /// </para>
        /// </summary>
        [XmlElement("aliases-wwpn")]
        public string AliasesWwpn
        {
            get { return AliasesWwpnField; }
            set { AliasesWwpnField = value; }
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
        #endregion

    }
}

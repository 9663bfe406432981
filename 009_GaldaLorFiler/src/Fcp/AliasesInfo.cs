/*
 * Holds one alias and its WWPN as an aliases-info XML element, read and written by XML
 * serialization through its two string properties.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Fcp
{
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("aliases-info")]
    public partial class AliasesInfo : NaSerializable
    {
        /// <summary>
        /// Backing value for the aliases-alias element; when it is left null, the element is not
        /// written.
        /// </summary>
        private string AliasesAliasField;
        /// <summary>
        /// Backing value for aliases-wwpn, stored as plain text with no format check.
        /// </summary>
        private string AliasesWwpnField;
        #region Properties
        /// <summary>
        /// <para>Alias name.</para>
        /// </summary>
        [XmlElement("aliases-alias")]
        public string AliasesAlias 
        { 
            get { return this.AliasesAliasField; }
            set 
            { 
                this.AliasesAliasField = value;
            } 
        }

        /// <summary>
        /// <para>The corresponding WWPN alias.</para>
        /// </summary>
        [XmlElement("aliases-wwpn")]
        public string AliasesWwpn 
        { 
            get { return this.AliasesWwpnField; }
            set 
            { 
                this.AliasesWwpnField = value;
            } 
        }
        #endregion
    }
}

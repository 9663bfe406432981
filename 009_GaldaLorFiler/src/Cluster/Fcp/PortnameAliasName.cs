using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Fcp
{
/// <summary>
/// <para>Pair of wwpn and portname-alias</para>
/// </summary>
    [XmlRoot("portname-alias-name")]
    public class PortnameAliasName : NaSerializable
    {
    
    /// <summary>
    /// <para>The name of a WWPN alias</para>
    /// </summary> 
        [XmlElement("portname-alias")]
        public string PortnameAlias {
            // Null omits portname-alias when writing and stays null when a reply lacks it.
            get { return this.portnameAliasField; }
            set { this.portnameAliasField = value; }
        }
        private string portnameAliasField;
    }

}

/*
 * Builds the request that clears a tape medium changer alias, sending the clear scope, alias name
 * and node name as plain string elements. The reply is the empty TapeMcInfoAliasClearResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    [XmlRoot("tape-mc-info-alias-clear")]
    public partial class TapeMcInfoAliasClear : NaApi<TapeMcInfoAliasClearResult>
    {
        /// <summary>
        /// Scope is free text; nothing here restricts it to local or clusterwide, so any other
        /// value is serialized unchanged.
        /// </summary>
        private string ClearScopeField;
        private string NameField;
        private string NodeNameField;

        /// <summary>
        /// <para>Clear scope (local or clusterwide)</para>
        /// </summary>

        [XmlElement("clear-scope")]
        public string ClearScope {
            get { return ClearScopeField; }
            set { ClearScopeField = value; }
        }
        
        /// <summary>
        /// <para>Alias name for this entry</para>
        /// </summary>

        [XmlElement("name")]
        public string Name {
            get { return NameField; }
            set { NameField = value; }
        }
        
        /// <summary>
        /// <para>Name of the node</para>
        /// </summary>

        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        
    }
}

/*
 * Builds the request that renames a node. Node carries the current name and NewName the
 * replacement, each a plain string written to its own XML element, and the reply is typed as
 * SystemNodeRenameResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.System
{
    [XmlRoot("system-node-rename")]
    public partial class SystemNodeRename : NaApi<SystemNodeRenameResult>
    {
        private string NewNameField;
        private string NodeField;

        /// <summary>
        /// <para>The new node name.</para>
        /// </summary>

        [XmlElement("new-name")]
        public string NewName {
            get { return NewNameField; }
            set { NewNameField = value; }
        }
        
        /// <summary>
        /// <para>The current name of the node.</para>
        /// </summary>

        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
    }
}

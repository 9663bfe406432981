/*
 * Requests a node's vSphere credential entry, naming the node in a single node element; the reply
 * is typed as VmservicesVsphereCredentialGetResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vmservices
{
    [XmlRoot("vmservices-vsphere-credential-get")]
    public partial class VmservicesVsphereCredentialGet : NaApi<VmservicesVsphereCredentialGetResult>
    {
        private string NodeField;

        /// <summary>
        /// <para>Node name</para>
        /// </summary>

        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
    }
}

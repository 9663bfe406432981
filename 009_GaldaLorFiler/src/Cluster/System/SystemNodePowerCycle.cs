/*
 * Defines the system-node-power-cycle request, whose only content is a node element, with
 * SystemNodePowerCycleResult, an empty results element, as the reply type; a null Node writes no
 * node element.
 */
namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-node-power-cycle")]
    public partial class SystemNodePowerCycle : global::GaldaLor.NaApi<SystemNodePowerCycleResult>
    {
        private string NodeField;
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
}

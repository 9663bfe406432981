/*
 * Models the coredump-trigger request, carrying one node string. It is bound through NaApi to a
 * results type with no members of its own.
 */
namespace GaldaLor.Filer.Cluster.Coredump
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("coredump-trigger")]
    public partial class CoredumpTrigger : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Coredump.CoredumpTriggerResult>
    {
        private string NodeField;

        /// <summary>
        /// Written as a node element when non-null and left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CoredumpTriggerResult : global::GaldaLor.ApiResult
    {
    }
}

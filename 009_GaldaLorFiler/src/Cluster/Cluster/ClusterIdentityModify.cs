/*
 * Describes the cluster-identity-modify request: three optional string elements, cluster-contact,
 * cluster-location and cluster-name, under that root. It is bound through NaApi to a results type
 * that declares no members of its own. A property left null is not written, so a request can carry
 * any subset of the three.
 */
namespace GaldaLor.Filer.Cluster.Cluster
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-identity-modify")]
    public partial class ClusterIdentityModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Cluster.ClusterIdentityModifyResult>
    {
        /// <summary>
        /// Each of the three strings is written only when non-null. An empty string still produces
        /// an empty element rather than being skipped.
        /// </summary>
        private string ClusterContactField;

        private string ClusterLocationField;

        private string ClusterNameField;

        [System.Xml.Serialization.XmlElementAttribute("cluster-contact")]
        public string ClusterContact
        {
            get
            {
                return this.ClusterContactField;
            }
            set
            {
                this.ClusterContactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-location")]
        public string ClusterLocation
        {
            get
            {
                return this.ClusterLocationField;
            }
            set
            {
                this.ClusterLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-name")]
        public string ClusterName
        {
            get
            {
                return this.ClusterNameField;
            }
            set
            {
                this.ClusterNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ClusterIdentityModifyResult : global::GaldaLor.ApiResult
    {
    }
}

/*
 * Maps the cluster-create-join-progress-get request and its results. Both the request's
 * desired-attributes and the result's attributes use ClusterCreateJoinProgressInfo, so the object
 * that picks fields has the same shape as the one returned. Null references are left out of the
 * XML, since no Specified flags are involved.
 */
namespace GaldaLor.Filer.Cluster.Cluster
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-create-join-progress-get")]
    public partial class ClusterCreateJoinProgressGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Cluster.ClusterCreateJoinProgressGetResult>
    {
        private global::GaldaLor.Filer.Cluster.Cluster.ClusterCreateJoinProgressInfo DesiredAttributesField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Cluster.ClusterCreateJoinProgressInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ClusterCreateJoinProgressGetResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Cluster.ClusterCreateJoinProgressInfo AttributesField;

        /// <summary>
        /// Holds one ClusterCreateJoinProgressInfo, not a list. After deserialization it is null
        /// when the response had no attributes element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Cluster.Cluster.ClusterCreateJoinProgressInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}

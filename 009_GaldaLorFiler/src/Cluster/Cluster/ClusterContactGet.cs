/*
 * Pairs the cluster-contact-get request with its results type. The request has one optional
 * desired-attributes element, the result has one attributes element, and both are typed
 * ClusterContact. Neither member has a Specified flag, so each element is written only when its
 * reference is non-null.
 */
namespace GaldaLor.Filer.Cluster.Cluster
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-contact-get")]
    public partial class ClusterContactGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Cluster.ClusterContactGetResult>
    {
        private global::GaldaLor.Filer.Cluster.Cluster.ClusterContact DesiredAttributesField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Cluster.ClusterContact DesiredAttributes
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
    public partial class ClusterContactGetResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Cluster.ClusterContact AttributesField;

        /// <summary>
        /// A single ClusterContact rather than an array, unlike the get-iter results that wrap a
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Cluster.Cluster.ClusterContact Attributes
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

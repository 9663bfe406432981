/*
 * Models the ems-routing-add-destination request: a message-name string plus a list of destination
 * strings. It is bound through NaApi to a results type that declares no members.
 */
namespace GaldaLor.Filer.Cluster.Ems
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ems-routing-add-destination")]
    public partial class EmsRoutingAddDestination : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Ems.EmsRoutingAddDestinationResult>
    {
        private string[] DestinationsField;

        private string MessageNameField;

        /// <summary>
        /// Written as a destinations wrapper with one ems-destination element per string. A null
        /// array omits the wrapper, while an empty array writes it with no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ems-destination")]
        [System.Xml.Serialization.XmlArrayAttribute("destinations")]
        public string[] Destinations
        {
            get
            {
                return this.DestinationsField;
            }
            set
            {
                this.DestinationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("message-name")]
        public string MessageName
        {
            get
            {
                return this.MessageNameField;
            }
            set
            {
                this.MessageNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class EmsRoutingAddDestinationResult : global::GaldaLor.ApiResult
    {
    }
}

/*
 * Holds the reply to the service-processor ASUP config get call, with the XML serializer mapping
 * the "results" root onto this class and its "attributes" child onto a ServiceProcessorAsupInfo.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    /// <summary>
    /// Results for ServiceProcessorAsupConfigGet
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class ServiceProcessorAsupConfigGetResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// Stays null when the reply carries no attributes element, because nothing in this class
        /// assigns it.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAsupInfo AttributesField;
        /// <summary>
        /// Constructors for ServiceProcessorAsupConfigGetResult
        /// </summary>
        ///
        public ServiceProcessorAsupConfigGetResult()
        {
        }

        /// <summary>
        /// element: attributes
        /// Service Processor Asup Config
        /// type: ServiceProcessorAsupInfo
        /// </summary>
        [XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAsupInfo Attributes
        {
            get { return AttributesField; }
            // The setter stores the reference as given and sets no Specified flag, so the element
            // is written only when the value is not null.
            set
            {
                AttributesField = value;
            }
        }
    }
}

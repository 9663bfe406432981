using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    /// <summary>
    /// Class to invoke API: ServiceProcessorAsupConfigGet
    /// </summary>
    [XmlRootAttribute("service-processor-asup-config-get")]
    public partial class ServiceProcessorAsupConfigGet : NaApi<ServiceProcessorAsupConfigGetResult>
    {
        private global::GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAsupInfo DesiredAttributesField;
        /// <summary>
        /// Constructors for ServiceProcessorAsupConfigGet
        /// </summary>
        public ServiceProcessorAsupConfigGet()
        {
        }

        /// <summary>
        /// element: desired-attributes
        /// Attribute of service processor.
        /// If set as null then value of all attributes of service processor will be returned.
        /// type: ServiceProcessorAsupInfo
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAsupInfo DesiredAttributes
        {
            // XmlSerializer leaves desired-attributes out of the request when this is null. That
            // is the case the summary describes as returning every attribute of the service
            // processor.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
    }
}

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Use this API to retrieve the service processor config and status information for a specific
   /// node in a cluster.
   /// </para>
   /// </summary>
   [XmlRoot("service-processor-get")]
   public partial class ServiceProcessorGet: NaApi<ServiceProcessorGetResult>
   {
       private ServiceProcessorInfo DesiredAttributesField;
       private string NodeField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public ServiceProcessorInfo DesiredAttributes
       {
           // Only the ServiceProcessorInfo fields set here are returned. Null asks for the default
           // attribute set.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// Specifies the name of the node for which service processor information is returned.
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("node")]
       public string Node
       {
           // Required. It selects the one node whose service processor is queried.
           get { return this.NodeField; }
           set{ this.NodeField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class ServiceProcessorGetResult : ApiResult
   {
       private ServiceProcessorInfo AttributesField;
       /// <summary>
       /// <para>
       /// Attributes of the service-processor belonging to the node.
       /// </para>
       /// </summary>
       [XmlElement("attributes")]
       public ServiceProcessorInfo Attributes
       {
           // Holds the status of the single node named in the request. Fields not requested
           // through DesiredAttributes may be null.
           get { return this.AttributesField; }
           set{ this.AttributesField = value;}
       }
   }

   /// <summary>
   /// <para>
   /// Use this API to retrieve the list of service-processor API services available. Each member
   /// of this list gives the service and the type of service for which an API is available.
   /// </para>
   /// </summary>
   [XmlRoot("service-processor-api-service-get")]
   public partial class ServiceProcessorApiServiceGet: NaApi<ServiceProcessorApiServiceGetResult>
   {
       private ServiceProcessorApiService DesiredAttributesField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public ServiceProcessorApiService DesiredAttributes
       {
           // Limits the returned ServiceProcessorApiService fields in the same way as
           // ServiceProcessorGet.DesiredAttributes.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class ServiceProcessorApiServiceGetResult : ApiResult
   {
       private ServiceProcessorApiService AttributesField;
       /// <summary>
       /// <para>
       /// Attributes of the service-processor API services.
       /// </para>
       /// </summary>
       [XmlElement("attributes")]
       public ServiceProcessorApiService Attributes
       {
           // Holds the API services the service processor offers, with each service's type.
           get { return this.AttributesField; }
           set{ this.AttributesField = value;}
       }
   }
}

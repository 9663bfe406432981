using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
/// <summary>
/// Gets service-processor automatic network IP configuration config. The
/// IP subnet used to automatically configure service-processor network can
/// be persisted.
/// </summary>
[XmlRoot("service-processor-auto-configuration-get")]
public partial class ServiceProcessorAutoConfigurationGet
        :NaApi<ServiceProcessorAutoConfigurationGetResult> {
    private SpSubnetNameInfo DesiredAttributesField;
    /// <summary>
    /// Specifies the attributes that, if true, are shown in the result. By
    /// default, all attributes are enabled.
    /// </summary>
    [XmlElement("desired-attributes")]
    public SpSubnetNameInfo DesiredAttributes {
        // The same SpSubnetNameInfo type is the mask here and the data in the result; null
        // requests every attribute.
        get { return DesiredAttributesField; }
        set { DesiredAttributesField = value; }
    }
}

/// <summary>
/// Gets service-processor automatic network IP configuration config. The
/// IP subnet used to automatically configure service-processor network can
/// be persisted.
/// </summary>
[XmlRoot("results")]
public partial class ServiceProcessorAutoConfigurationGetResult
        :ApiResult {
    private SpSubnetNameInfo AttributesField;
    /// <summary>
    /// A single SpSubnetNameInfo element, not a list.
    /// </summary>
    [XmlElement("attributes")]
    public SpSubnetNameInfo Attributes {
        get { return AttributesField; }
        set { AttributesField = value; }
    }
}
}

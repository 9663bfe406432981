using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis {
///<summary>
///Obtain information about the sis policy.
///</summary>
[XmlRoot("sis-policy-get")]
public class SisPolicyGet : NaApi<SisPolicyGetResult>  {
        /// <summary>
    /// Specifies the fields to be returned.
    /// </summary>

    [XmlElement("desired-attributes")]
    public SisPolicyInfo DesiredAttributes {
        // PolicyName picks the policy, and DesiredAttributes limits which of its fields come back.
        // A null DesiredAttributes is left out of the request.
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }

    private SisPolicyInfo DesiredAttributesField;

    /// <summary>
    /// Specifies the policy name.
    /// </summary>

    [XmlElement("policy-name")]
    public string PolicyName {
        get {
            return this.PolicyNameField;
        }
        set {
            this.PolicyNameField = value;
        }
    }

    private string PolicyNameField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SisPolicyGetResult : ApiResult {
        /// <summary>
    /// Attributes of the examined object.
    /// </summary>

    [XmlElement("attributes")]
    public SisPolicyInfo Attributes {
        // Attributes stays null when the response carries no attributes element.
        get {
            return this.AttributesField;
        }
        set {
            this.AttributesField = value;
        }
    }

    private SisPolicyInfo AttributesField;
}
}

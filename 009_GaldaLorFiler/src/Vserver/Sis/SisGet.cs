using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis {
///<summary>
///Obtains information about the specified sis object.
///</summary>
[XmlRoot("sis-get")]
public class SisGet : NaApi<SisGetResult>  {
        /// <summary>
    /// Specifies the fields to be returned.
    /// </summary>

    [XmlElement("desired-attributes")]
    public SisStatusInfo DesiredAttributes {
        // Path picks the sis container, and DesiredAttributes limits the fields returned.
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }

    private SisStatusInfo DesiredAttributesField;

    /// <summary>
    /// Specifies the path to sis container to examine. The path should be in
    /// /vol/volname format. For example, specify <path>/vol/v0</path> to show status
    /// of the v0 container.
    /// </summary>

    [XmlElement("path")]
    public string Path {
        // Use the /vol/volname form, for example /vol/v0 for container v0. A bare volume name is
        // not in that form.
        get {
            return this.PathField;
        }
        set {
            this.PathField = value;
        }
    }

    private string PathField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SisGetResult : ApiResult {
        /// <summary>
    /// Attributes of the examined object.
    /// </summary>

    [XmlElement("attributes")]
    public SisStatusInfo Attributes {
        // Attributes stays null when the response has no attributes element.
        get {
            return this.AttributesField;
        }
        set {
            this.AttributesField = value;
        }
    }

    private SisStatusInfo AttributesField;
}
}

/*
 * Defines the request and reply shapes for reading one management login. SecurityLoginGet is
 * serialized as the security-login-get element with its string fields, and the reply is read into
 * SecurityLoginGetResult under a results root. The NaApi type argument pairs the request with its
 * result class. Both sides carry the same SecurityLoginAccountInfo type, once as the requested
 * template and once as the returned record.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Security {
/// <summary>
/// Result of getting information about an account/user in the management
///        authentication service.
/// </summary>
[XmlRoot(ElementName="results")]
public class SecurityLoginGetResult : GaldaLor.ApiResult {
              /// <summary>
              /// Attributes stays null when the reply has no attributes element, so check it before
              /// reading its members.
              /// </summary>
              [XmlElement(ElementName="attributes")]
              public SecurityLoginAccountInfo Attributes {    // type: SecurityLoginAccountInfo
                  get { return AttributesField; }
                  set { AttributesField = value; }
              }
              private SecurityLoginAccountInfo AttributesField;
}

/// <summary>
/// This API gets information about an account/user in the management
///        authentication service.
/// </summary>
[XmlRoot(ElementName="security-login-get")]
public class SecurityLoginGet : GaldaLor.NaApi<SecurityLoginGetResult> {
              [XmlElement(ElementName="application")]
              public string Application {
                  get { return ApplicationField; }
                  set { ApplicationField = value; }
              }
              private string ApplicationField;
              [XmlElement(ElementName="authentication-method")]
              public string AuthenticationMethod {
                  get { return AuthenticationMethodField; }
                  set { AuthenticationMethodField = value; }
              }
              private string AuthenticationMethodField;
              /// <summary>
              /// DesiredAttributes uses the same type as the result's Attributes, so a caller can
              /// fill in a partial account record of that shape; a null value leaves the element
              /// out of the request.
              /// </summary>
              [XmlElement(ElementName="desired-attributes")]
              public SecurityLoginAccountInfo DesiredAttributes {    // type: SecurityLoginAccountInfo
                  get { return DesiredAttributesField; }
                  set { DesiredAttributesField = value; }
              }
              private SecurityLoginAccountInfo DesiredAttributesField;
              [XmlElement(ElementName="user-name")]
              public string UserName {
                  get { return UserNameField; }
                  set { UserNameField = value; }
              }
              private string UserNameField;
              [XmlElement(ElementName="vserver")]
              public string Vserver {
                  get { return VserverField; }
                  set { VserverField = value; }
              }
              private string VserverField;
}
}

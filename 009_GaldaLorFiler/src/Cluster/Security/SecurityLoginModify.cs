/*
 * Defines the request for changing an existing management login, together with its reply type.
 * SecurityLoginModify holds six strings, each bound by XmlSerializer attributes to a hyphenated
 * element under a security-login-modify root, and passes them through without checks.
 * SecurityLoginModifyResult declares no members of its own, so any content a reply carries must
 * come through the ApiResult base. NaApi's type argument pairs the two classes.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Security {
/// <summary>
/// Result of modifying an existing account/user in the management
///        authentication service.
/// </summary>
[XmlRoot(ElementName="results")]
public class SecurityLoginModifyResult : GaldaLor.ApiResult {
}


/// <summary>
/// This API modifies an existing account/user in the management
///        authentication service.
/// </summary>
[XmlRoot(ElementName="security-login-modify")]
public class SecurityLoginModify : GaldaLor.NaApi<SecurityLoginModifyResult> {
              /// <summary>
              /// Every property is a string, so this class does not limit values such as the
              /// application or authentication method to a fixed set.
              /// </summary>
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
              /// Comment is a plain string with no length or content checks; a null value is
              /// written as no element at all.
              /// </summary>
              [XmlElement(ElementName="comment")]
              public string Comment {
                  get { return CommentField; }
                  set { CommentField = value; }
              }
              private string CommentField;
              [XmlElement(ElementName="role-name")]
              public string RoleName {
                  get { return RoleNameField; }
                  set { RoleNameField = value; }
              }
              private string RoleNameField;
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

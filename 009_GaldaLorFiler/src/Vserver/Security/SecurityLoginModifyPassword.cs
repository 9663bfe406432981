using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Security {
///<summary>
///Modifies a Data ONTAP user's password.
///</summary>
[XmlRoot("security-login-modify-password")]
public class SecurityLoginModifyPassword : NaApi<SecurityLoginModifyPasswordResult>  {
        /// <summary>
    /// Specifies the new password of the Data ONTAP user.
    /// </summary>

    [XmlElement("new-password")]
    public string NewPassword {
        // The request carries only UserName and NewPassword. No current password is part of it.
        get {
            return this.NewPasswordField;
        }
        set {
            this.NewPasswordField = value;
        }
    }

    private string NewPasswordField;

    /// <summary>
    /// Specifies the name of the Data ONTAP user to whom the password needs to be
    /// modified.
    /// </summary>

    [XmlElement("user-name")]
    public string UserName {
        // UserName selects the account whose password is replaced.
        get {
            return this.UserNameField;
        }
        set {
            this.UserNameField = value;
        }
    }

    private string UserNameField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SecurityLoginModifyPasswordResult : ApiResult {
}
}

using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security
{
/// <summary>
/// Creates a new account.
/// 
/// Password associated with this account may also be set with
/// the same command or later with a password modify command.
/// Once the account is created the user can login with it
/// if valid password has been set to this account.
///           <p>
///Attributes available only for Cluster Mode</p>
/// </summary>
[XmlRoot("security-login-create")]
public class SecurityLoginCreate : NaApi<SecurityLoginCreateResult> {

/// <summary>
/// <p>Server's SSL shell management commands
/// and console.</p>        ///Attributes: key, required, modifiable<br>/// </summary>
[XmlElement("application")]
public string Application {
    // Application, authentication method, role name, user name and vserver are all marked as
    // required keys, so the request needs every one of them.
    get {
        return this.ApplicationField;
    }
    set {
        this.ApplicationField = value;
    }
  }
      /// <summary>
      /// No member of this class has a specified flag. Every field is a reference type, so leaving
      /// a property null is what keeps its element out of the request.
      /// </summary>
      string ApplicationField;

/// <summary>
/// <p>Authentication method for the application.</p>
/// Possible values:
/// <ul>
/// <li> <description> "community" &lt;br&gt;
/// Community authentication for snmp.This is replaced
/// by strings from CDOT 9 onwards. &lt;br&gt; &lt;br&gt;
/// &lt;P&gt;Note: This value works with cluster mode
/// only, if the "role-name" value is "http-user-role"
/// and "application" is "http". For other cases use
/// "password" value in place of "community".The value
/// "community" will not be accepted on requests &lt;i&gt;for&lt;/i&gt;
/// non filer appliance . &lt;/P&gt; </description></li>
/// <li> <description> "cert" &lt;br&gt;
/// Certificate authentication for ssh, console and
/// telnet applications. Only used on non-filer appliances
/// Not supported in release 9.0 or later. earlier use
/// password or nsswitch or 'publickey' . &lt;br&gt;
/// &lt;br&gt; &lt;p&gt; Note: for cluster mode &lt;br&gt;
/// Certificate authentication for ssh,console,telnet
/// and rsh &lt;br&gt; Only used on non-filer appliances
/// .This replaced by 'publickey'. The value "cert"
/// will not be accepted on requests &lt;i&gt;for&lt;/i&gt;
/// non filer appliance &lt;/p&gt; </description>
/// </li>
/// <li> <description> "password" &lt;br&gt;
/// Password authentication for ssh,console,telnet,rsh,
/// amd snmp. &lt;br&gt; Note: When creating an account
/// for snmpv3,this flag should be set as "password".in
/// this case the local password for the account can be
/// set to empty "" so that snmpv3 uses the password
/// created during the account share. &lt;br&gt; &lt;br&gt;
/// &lt;P&gt;Note: for cluster mode &lt;br&gt; Password
/// authentication for ssh,console,telnet,http,ontapi
/// and rsh and for snmp to query system information
/// in a read-only manner. Please note for snmp to perform
/// "write" operations for the ONTAP managed SNMP objects,
/// the value "usm" should be used instead of "password".
/// &lt;/P&gt; &lt;br&gt; &lt;br&gt;&lt;P&gt;Note: The value
/// "password" will not be accepted on requests &lt;i&gt;for&lt;/i&gt;
/// non filer appliance &lt;/P&gt; </description>
/// </li>
/// <li> <description> "nsswitch" &lt;br&gt;
/// Name service switch authentication for ssh, console
/// and telnet applications. Only used on non-filer appliances
///          Not supported in release 9.0 or later. earlier use
/// password or 'publickey' . &lt;br&gt; &lt;br&gt; &lt;P&gt;Note:
/// for cluster mode &lt;br&gt; Name service switch
/// authentication for
/// ssh,console,telnet and rsh &lt;br&gt;Only used on
/// non-filer appliances. This replaced by
/// 'publickey'. The value "nsswitch" will not be
/// accepted on requests &lt;i&gt;for&lt;/i&gt; non filer
/// appliance &lt;/P&gt; </description></li>
/// <li>
/// <description> "publickey" &lt;br&gt; Publickey authentication for
/// SSH. Only valid if application is "ssh" &lt;br&gt; &lt;br&gt;
/// @required-8.3</description>
/// </li>
/// <li> <description> "usm" &lt;br&gt; usm authentication for snmp.It uses 
///         usm software library to access, authenticate, authorize and 
///         encrypt snmp access primarily to modify ONTAP managed snmp
///         objects.Cannot be used for ssh,snmp and console applications 
///         but can be used for user accounts not associated with login to 
///         console.applicable for filer appliances only. &lt;br&gt; &lt;br&gt; </description>
/// </li>
/// <li> <description> "domain" &lt;br&gt;
/// Domain authentication. &lt;br&gt; &lt;br&gt;
/// &lt;P&gt;Note: The value "domain" will not be accepted
/// on requests &lt;i&gt;for&lt;/i&gt; non filer appliance
/// &lt;/P&gt; </description></li>
/// <li>
/// <description> "snmpv3*"</description>
/// </li>
/// <li> <description> "samlv2tok" &lt;br&gt;
/// samlv2tok authentication for Built-in root
/// account of admin vserver. &lt;br&gt; &lt;br&gt;
/// &lt;P&gt;Note: The value "samlv2tok" will not be accepted on requests
/// &lt;i&gt;for&lt;/i&gt; non filer appliance &lt;/P&gt; </description></li>
/// <li> <description> "saml" &lt;br&gt;
/// saml authentication for Built-in root account of
/// admin vserver. &lt;br&gt; &lt;br&gt;
/// &lt;P&gt;Note: The value "saml" will not be accepted
/// on requests &lt;i&gt;for&lt;/i&gt; non filer appliance
/// &lt;/P&gt; </description></li>
/// </ul>        ///Attributes: key, required, modifiable<br>/// </summary>
[XmlElement("authentication-method")]
public string AuthenticationMethod {
    // This is sent as free text with no check here. "publickey" is valid only with application
    // "ssh", and "community" only with role "http-user-role" and application "http". This class
    // accepts a mismatched pair and leaves it to the cluster.
    get {
        return this.AuthenticationMethodField;
    }
    set {
        this.AuthenticationMethodField = value;
    }
  }
      string AuthenticationMethodField;

/// <summary>
/// <p>Optional comment field to mark the account with a useful note. 
/// Upgraded systems, as well as newly created accounts, are set with
/// this field as the null string.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("comment")]
public string Comment {
    // Accounts that have never been given a comment hold an empty value, not text.
    get {
        return this.CommentField;
    }
    set {
        this.CommentField = value;
    }
  }
      string CommentField;

/// <summary>
/// <p>Password for the account</p>
/// <p>Cluster-Mode:
/// The minimum password length is 8 characters
/// if password complexity is enabled, otherwise the minimum length is 0. For
/// accounts with an empty password string, if nsswitch authentication is
/// used then the associated domain user password is used instead.
/// Password hash algorithm is selected based the privilege mode of this account.
/// If the privilege mode of this account is let's say production mode,
/// password hash algorithm will be SHA512. Otherwise if privilege mode of this account
/// is diagnostics mode then hash algorithm will be MD5.</p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("password")]
public string Password {
    // The password is optional at create time and can be set later, but the account cannot be used
    // to log in until a valid one exists. An empty string is a real value, unlike null, which
    // leaves the element out of the request.
    get {
        return this.PasswordField;
    }
    set {
        this.PasswordField = value;
    }
  }
      /// <summary>
      /// The hash algorithm is chosen on the cluster from the account's privilege mode, not by
      /// anything in this class.
      /// </summary>
      string PasswordField;

/// <summary>
/// <p>Role name for the user account.
///         /// </p>        ///Attributes: key, required, modifiable<br>/// </summary>
[XmlElement("role-name")]
public string RoleName {
    get {
        return this.RoleNameField;
    }
    set {
        this.RoleNameField = value;
    }
  }
      string RoleNameField;

/// <summary>
/// <p>Snmpv3 login info of the user account.
/// Required only when authentication method is snmpv3, otherwise ignored.  </p>        ///Attributes: optional-input, non-required, modifiable<br>/// </summary>
[XmlElement("snmpv3-login-info")]
public Snmpv3LoginInfo Snmpv3LoginInfo {
    // This is read only when the authentication method is snmpv3. Any other method ignores it, so
    // setting it then has no effect.
    get {
        return this.Snmpv3LoginInfoField;
    }
    set {
        this.Snmpv3LoginInfoField = value;
    }
  }
      Snmpv3LoginInfo Snmpv3LoginInfoField;

/// <summary>
/// <p>Name of the login user.
///         /// </p>        ///Attributes: key, required, modifiable<br>/// </summary>
[XmlElement("user-name")]
public string UserName {
    // The user name is also a key, so the same user under a different application or method is a
    // separate entry.
    get {
        return this.UserNameField;
    }
    set {
        this.UserNameField = value;
    }
  }
      string UserNameField;

/// <summary>
/// <p>The name of the Vserver for the account management operation.</p>        ///Attributes: key, required, modifiable <br>/// </summary>
[XmlElement("vserver")]
public string Vserver {
    get {
        return this.VserverField;
    }
    set {
        this.VserverField = value;
    }
  }
      string VserverField;

}

///<summary>
/// Result structure for security-login-create API
///</summary>
/// <status>COMMITTED</status>
/// <consumers>server, zapi </consumers>
/// <version>8.0.0</version>
[XmlRoot("results")]
public class SecurityLoginCreateResult : ApiResult {
}
}

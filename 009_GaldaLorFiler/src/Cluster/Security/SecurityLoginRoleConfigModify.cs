using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security
{
        /// <summary>
    /// Modifies credential requirements for password and username for a specific role.
    /// <p>
    /// The following parameters represent the credentials
    /// </p>
    /// <p>
    /// <ul><li>lockout-duration</li>
    /// <li>password-expiration-duration</li>
    /// <li>require-initial-password-update</li>
    /// <li>change-password-duration-in-days</li>
    /// <li>require-password-alpha-numeric</li>
    /// <li>last-passwords-disallowed-count</li>
    /// <li>min-passwd-specialchar</li>
    /// <li>require-username-alpha-numeric</li>
    /// <li>min-password-size</li>
    /// <li>max-failed-login-attempts</li>
    /// <li>min-username-size</li></ul>
    /// </p>
    /// Not specifying a credentials parameter does not mean
    /// the change will be rejected. The unspecified credentials parameters
    /// are set to be the default values.<p> 
    /// If the requirements are updated after some passwords were already created,
    /// the new requirements will apply to the new passwords only.
    /// However, if passwords are forced to be updated (password-expiration-duration
    /// or change-password-duration-in-days), password would be updated on next login
    /// to the actual required value.
    /// </p><p>
    ///
    /// <b> Note: </b> Password specific requirements (min-passwd-specialchar, 
    /// last-passwords-disallowed-count, change-password-duration-in-days, 
    /// min-password-size and require-password-alpha-numeric) can be modified 
    /// only if all the nodes in the cluster are upgraded to Data ONTAP release 8.2.4GA or later.
    ///         /// </p>
    ///<p>
    ///Attributes available only for Cluster Mode</p>
    /// </summary>
    [XmlRoot("security-login-role-config-modify")]
    public class SecurityLoginRoleConfigModify : NaApi<SecurityLoginRoleConfigModifyResult> {

/// <summary>
/// <p>Specifies the number of days after which the user password 
/// must be changed. The password is forced to be changed on the login after 
/// the password's expiry. Setting this parameter to 0 disables 
/// this requirement and the password will not expire.
/// (Optional). Modifies the current
/// setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("change-password-duration-in-days")]
public int? ChangePasswordDurationInDays {
    // Zero is a real setting, not a neutral placeholder: it switches the expiry rule off, so the
    // password never expires.
    get {
        return this.ChangePasswordDurationInDaysField;
    }
    set {
        // The flag is set on every assignment, null included. Nothing in this class clears it, so
        // a value that was assigned and then set back to null still counts as assigned.
        this.ChangePasswordDurationInDaysField = value;
        this.ChangePasswordDurationInDaysSpecified = true;
    }
  }
      /// <summary>
      /// This flag is private and written only by the setter. It records that the caller touched
      /// the value, which is separate from whether the value is null.
      /// </summary>
      bool ChangePasswordDurationInDaysSpecified;
int? ChangePasswordDurationInDaysField;

/// <summary>
/// <p>Specifies the number of passwords that must not be 
/// reused to avoid password replay. Setting this parameter to 
/// 0 disables this requirement and the passwords are not checked
/// for replay. (Optional). Modifies the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("last-passwords-disallowed-count")]
public int? LastPasswordsDisallowedCount {
    get {
        return this.LastPasswordsDisallowedCountField;
    }
    set {
        // This counts earlier passwords that may not be reused. For example, 3 rejects a new
        // password that matches any of the last three, and 0 turns the replay check off.
        this.LastPasswordsDisallowedCountField = value;
        this.LastPasswordsDisallowedCountSpecified = true;
    }
  }
      bool LastPasswordsDisallowedCountSpecified;
int? LastPasswordsDisallowedCountField;

/// <summary>
/// <p>Specifies the duration (in minutes) that an account is 
/// disabled after the number of failed login attempts has reached the
/// maximum number of attempts as specified by the max-failed-login-attempts 
/// parameter. Setting this parameter to 0 implies that the userName 
/// specified will be permanently locked until an administrator unlocks 
/// the account. (Optional). Modifies the
/// current setting if not specified.</p>        ///Attributes: non-creatable, modifiable<br>        /// </summary>
[XmlElement("lockout-duration")]
public long? LockoutDuration {
    // The value is in minutes, held as a long. Zero does not mean "no lockout": it locks the
    // account until an administrator unlocks it.
    get {
        return this.LockoutDurationField;
    }
    set {
        this.LockoutDurationField = value;
        this.LockoutDurationSpecified = true;
    }
  }
      bool LockoutDurationSpecified;
long? LockoutDurationField;

/// <summary>
/// <p>Specifies the maximum number of times an account is
/// allowed to attempt failed logins before the account is disabled.
/// After the account is disabled, the account can be unlocked by either
/// waiting for the duration specified in the lockout-duration 
/// parameter, or by performing an explicit unlock operation with the 
/// system services account-unlock command.
///         /// Setting this
/// parameter to 0 disables this settings (the account is not automatically 
/// disabled.)</p>        ///Attributes: non-creatable, modifiable<br>        /// </summary>
[XmlElement("max-failed-login-attempts")]
public long? MaxFailedLoginAttempts {
    // Here zero has the opposite sense to lockout-duration: it turns automatic lockout off
    // altogether. Lockout-duration only takes effect once this count of failed attempts is
    // reached.
    get {
        return this.MaxFailedLoginAttemptsField;
    }
    set {
        this.MaxFailedLoginAttemptsField = value;
        this.MaxFailedLoginAttemptsSpecified = true;
    }
  }
      bool MaxFailedLoginAttemptsSpecified;
long? MaxFailedLoginAttemptsField;

/// <summary>
/// <p>Specifies the minimum number of special characters 
/// required in the password. 
///         /// (Optional). Modifies the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("min-passwd-specialchar")]
public int? MinPasswdSpecialchar {
    get {
        return this.MinPasswdSpecialcharField;
    }
    // This is one of the password-specific fields. The cluster accepts it only when every node
    // runs a release that supports it, as the class summary describes.
    set {
        this.MinPasswdSpecialcharField = value;
        this.MinPasswdSpecialcharSpecified = true;
    }
  }
      bool MinPasswdSpecialcharSpecified;
int? MinPasswdSpecialcharField;

/// <summary>
/// <p>Specifies the minimum number of characters required
/// in the user's password. (Optional). Modifies the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("min-password-size")]
public int? MinPasswordSize {
    // Counts characters in the password. The class summary notes that new requirements affect only
    // passwords set after the change.
    get {
        return this.MinPasswordSizeField;
    }
    set {
        this.MinPasswordSizeField = value;
        this.MinPasswordSizeSpecified = true;
    }
  }
      bool MinPasswordSizeSpecified;
int? MinPasswordSizeField;

/// <summary>
/// <p>Specifies the minimum number of characters required
/// in the username. Minimum size cannot be 0 and passwords
/// cannot be empty. (Optional). Modifies the current
/// setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("min-username-size")]
public int? MinUsernameSize {
    // The property's documentation rules out 0. Nothing here checks for it, so a zero reaches the
    // request unchanged and is left to the cluster to refuse.
    get {
        return this.MinUsernameSizeField;
    }
    set {
        this.MinUsernameSizeField = value;
        this.MinUsernameSizeSpecified = true;
    }
  }
      bool MinUsernameSizeSpecified;
int? MinUsernameSizeField;

/// <summary>
/// <p>Specifies the duration (in days, months, weeks, hours
/// or minutes) after which the user password must be changed.
/// It is possible to set a duration between 1 hour and 24855 days.
/// The password is forced to be changed on the login after the
/// password's expiry. For example, if the parameter value is 90
/// days, the user will be forced to change the password after 90
/// days from the day the password is set. The password will expire
/// on the 91st day. If you do not specify the time unit chosen, the
/// default unit is days. Setting this parameter to 0 disables this
/// requirement and the password will never expire.
/// (Optional). Modifies
/// the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("password-expiration-duration")]
public string PasswordExpirationDuration {
    // This is a string because the value can carry a time unit, and a bare number is read as days.
    // Unlike the numeric fields it has no specified flag, so whether it is sent depends only on
    // the value being null.
    get {
        return this.PasswordExpirationDurationField;
    }
    set {
        this.PasswordExpirationDurationField = value;
    }
  }
      string PasswordExpirationDurationField;

/// <summary>
/// <p>Specifies if a new user is required to update a default
/// password created by the account create or password modify API
/// upon first account login. If set to true, a new password is required;
/// otherwise no new password is required on the first login after
/// the account create or modify.
/// (Optional). Modifies
/// the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("require-initial-password-update")]
public bool? RequireInitialPasswordUpdate {
    // When true, a user must replace a password set by account create or password modify at the
    // first login after it was set.
    get {
        return this.RequireInitialPasswordUpdateField;
    }
    set {
        this.RequireInitialPasswordUpdateField = value;
        this.RequireInitialPasswordUpdateSpecified = true;
    }
  }
      bool RequireInitialPasswordUpdateSpecified;
bool? RequireInitialPasswordUpdateField;

/// <summary>
/// <p>Indicates whether the password requires alpha-numeric
/// characters. (Optional). Modifies
/// the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("require-password-alpha-numeric")]
public bool? RequirePasswordAlphaNumeric {
    get {
        return this.RequirePasswordAlphaNumericField;
    }
    set {
        this.RequirePasswordAlphaNumericField = value;
        this.RequirePasswordAlphaNumericSpecified = true;
    }
  }
      bool RequirePasswordAlphaNumericSpecified;
bool? RequirePasswordAlphaNumericField;

/// <summary>
/// <p>Indicates whether the username requires alpha-numeric
/// characters. (Optional). The
/// default is false for a newly created role, but an onload
/// upgrade can set this value to true on the existing roles.
/// Modifies the current setting if not specified.</p>        ///Attributes: non-creatable, modifiable <br>        /// </summary>
[XmlElement("require-username-alpha-numeric")]
public bool? RequireUsernameAlphaNumeric {
    // A new role starts with this false, but an existing role may already hold true after an
    // upgrade.
    get {
        return this.RequireUsernameAlphaNumericField;
    }
    set {
        this.RequireUsernameAlphaNumericField = value;
        this.RequireUsernameAlphaNumericSpecified = true;
    }
  }
      bool RequireUsernameAlphaNumericSpecified;
bool? RequireUsernameAlphaNumericField;

/// <summary>
/// <p>Role name of the credential.</p>        ///Attributes: key, required, non-creatable, non-modifiable<br>        /// </summary>
[XmlElement("role-name")]
public string RoleName {
    // Role name and vserver together identify the configuration to change. Both are required keys,
    // and this call cannot change either one.
    get {
        return this.RoleNameField;
    }
    set {
        this.RoleNameField = value;
    }
  }
      string RoleNameField;

/// <summary>
/// <p>Vserver for the account management operation. </p>        ///Attributes: key, required, non-creatable, non-modifiable<br>        /// </summary>
[XmlElement("vserver")]
public string Vserver {
    // This is the second key; pair it with the role name.
    get {
        return this.VserverField;
    }
    set {
        this.VserverField = value;
    }
  }
      string VserverField;

    }

    /// <summary>
    /// Result object for security-login-role-config-modify API
    /// </summary>
    /// <status>COMMITTED</status>
    /// <consumers>server, zapi </consumers>
    /// <version>8.0.0</version> 
    [XmlRoot("results")]
    public class SecurityLoginRoleConfigModifyResult : ApiResult {
}
}

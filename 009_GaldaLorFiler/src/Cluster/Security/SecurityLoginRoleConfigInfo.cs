/*
 * Serializable role login-policy record. It is the payload of the get reply, the item type of the
 * -iter list, and the type of the Query and DesiredAttributes members of both requests. Its ten
 * numeric and boolean settings each pair a nullable backing field with a public Specified flag
 * that the setter raises, so only assigned settings are written. Its three strings are omitted
 * when null. Because every flag starts false and every string starts null, a fresh instance
 * serializes with no child elements.
 */
namespace GaldaLor.Filer.Cluster.Security {
	using global::System.Xml.Serialization;

	[XmlRoot("security-login-role-config-info")]
	public partial class SecurityLoginRoleConfigInfo : GaldaLor.NaSerializable { 
	    private int? ChangePasswordDurationInDaysField;
	    /// <summary>
	    /// This flag starts false, and the ChangePasswordDurationInDays setter raises it. Resetting
	    /// it to false drops the element again without clearing the stored value.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangePasswordDurationInDaysSpecified;
	    private int? LastPasswordsDisallowedCountField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastPasswordsDisallowedCountSpecified;
	    /// <summary>
	    /// LockoutDuration and MaxFailedLoginAttempts are long?, while the other numeric settings
	    /// are int?. For example, 3000000000 fits here but could not be assigned to
	    /// MinPasswordSize.
	    /// </summary>
	    private long? LockoutDurationField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LockoutDurationSpecified;
	    private long? MaxFailedLoginAttemptsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailedLoginAttemptsSpecified;
	    private int? MinPasswdSpecialcharField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinPasswdSpecialcharSpecified;
	    private int? MinPasswordSizeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinPasswordSizeSpecified;
	    private int? MinUsernameSizeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinUsernameSizeSpecified;
	    /// <summary>
	    /// PasswordExpirationDuration is kept as a string, not a number, and has no Specified flag,
	    /// so it is sent whenever it is non-null.
	    /// </summary>
	    private string PasswordExpirationDurationField;
	    private bool? RequireInitialPasswordUpdateField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequireInitialPasswordUpdateSpecified;
	    private bool? RequirePasswordAlphaNumericField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequirePasswordAlphaNumericSpecified;
	    private bool? RequireUsernameAlphaNumericField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequireUsernameAlphaNumericSpecified;
	    private string RoleNameField;
	    private string VserverField;
	    [XmlElement(ElementName="change-password-duration-in-days")]
	    public int? ChangePasswordDurationInDays {
	        get { return this.ChangePasswordDurationInDaysField; }
	        // Every assignment, null included, raises the flag; to withdraw the setting, the flag
	        // itself must be set back to false.
	        set {
	            this.ChangePasswordDurationInDaysField = value; 
	            this.ChangePasswordDurationInDaysSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="last-passwords-disallowed-count")]
	    public int? LastPasswordsDisallowedCount {
	        get { return this.LastPasswordsDisallowedCountField; }
	        set {
	            this.LastPasswordsDisallowedCountField = value; 
	            this.LastPasswordsDisallowedCountSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="lockout-duration")]
	    public long? LockoutDuration {
	        get { return this.LockoutDurationField; }
	        set {
	            this.LockoutDurationField = value; 
	            this.LockoutDurationSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="max-failed-login-attempts")]
	    public long? MaxFailedLoginAttempts {
	        get { return this.MaxFailedLoginAttemptsField; }
	        set {
	            this.MaxFailedLoginAttemptsField = value; 
	            this.MaxFailedLoginAttemptsSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="min-passwd-specialchar")]
	    public int? MinPasswdSpecialchar {
	        get { return this.MinPasswdSpecialcharField; }
	        set {
	            this.MinPasswdSpecialcharField = value; 
	            this.MinPasswdSpecialcharSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// Size limits are plain numbers with no range check here, so zero or negative values are
	    /// stored and written as given.
	    /// </summary>
	    [XmlElement(ElementName="min-password-size")]
	    public int? MinPasswordSize {
	        get { return this.MinPasswordSizeField; }
	        set {
	            this.MinPasswordSizeField = value; 
	            this.MinPasswordSizeSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="min-username-size")]
	    public int? MinUsernameSize {
	        get { return this.MinUsernameSizeField; }
	        set {
	            this.MinUsernameSizeField = value; 
	            this.MinUsernameSizeSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="password-expiration-duration", IsNullable=false)]
	    public string PasswordExpirationDuration {
	        get { return this.PasswordExpirationDurationField; }
	        set { this.PasswordExpirationDurationField = value; }
	    }
	
	    /// <summary>
	    /// The three Require settings are independent nullable booleans. True and false are both
	    /// written once assigned, while an untouched one is not written at all.
	    /// </summary>
	    [XmlElement(ElementName="require-initial-password-update")]
	    public bool? RequireInitialPasswordUpdate {
	        get { return this.RequireInitialPasswordUpdateField; }
	        set {
	            this.RequireInitialPasswordUpdateField = value; 
	            this.RequireInitialPasswordUpdateSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="require-password-alpha-numeric")]
	    public bool? RequirePasswordAlphaNumeric {
	        get { return this.RequirePasswordAlphaNumericField; }
	        set {
	            this.RequirePasswordAlphaNumericField = value; 
	            this.RequirePasswordAlphaNumericSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="require-username-alpha-numeric")]
	    public bool? RequireUsernameAlphaNumeric {
	        get { return this.RequireUsernameAlphaNumericField; }
	        set {
	            this.RequireUsernameAlphaNumericField = value; 
	            this.RequireUsernameAlphaNumericSpecified = true;
	        }
	    }
	
	    /// <summary>
	    /// RoleName and Vserver have no Specified flags and appear whenever they are non-null.
	    /// </summary>
	    [XmlElement(ElementName="role-name", IsNullable=false)]
	    public string RoleName {
	        get { return this.RoleNameField; }
	        set { this.RoleNameField = value; }
	    }
	
	    [XmlElement(ElementName="vserver", IsNullable=false)]
	    public string Vserver {
	        get { return this.VserverField; }
	        set { this.VserverField = value; }
	    }
	}
}

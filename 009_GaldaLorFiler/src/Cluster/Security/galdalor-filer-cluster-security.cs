namespace GaldaLor.Filer.Cluster.Security {
  using global::System.Xml.Serialization;

  /// <summary>
  /// Holds information about login failures occurred while making the
  /// security-login-role-config-modify-iter ZAPI request. Failure for a login could mean, the individual login
  /// could not be modified, or the request encountered error before it could even be attempted. Either ways, the
  /// information about the failure is returned in the same manner.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Error-code
  /// - Error code that indicates the cause of failure for this input object.</li>
  /// <li>Error-message
  /// - Error message corresponding to the error-code, describing the cause of
  /// failure for this input object.</li>
  /// <li>Security-key
  /// - List of input parameters for which this error is applicable. Typical
  /// parameters for security-login-role-config-modify-iter API are all the key fields, of which at least one key
  /// field is mandatory.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("security-login-role-config-modify-iter-info")]
  public partial class SecurityLoginRoleConfigModifyIterInfo : NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private SecurityLoginRoleConfigInfo SecurityKeyField;
    /// <summary>
    /// Assigning sets ErrorCodeSpecified. Together with ErrorMessage it explains why one keyed
    /// login failed, whether it failed during the change or before the change was attempted.
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      get { return this.ErrorCodeField; }
      set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
    }

    [XmlElement("error-message")]
    public string ErrorMessage {
      get { return this.ErrorMessageField; }
      set { this.ErrorMessageField = value; }
    }

    /// <summary>
    /// Holds the key fields of the failed input, at least one of which is mandatory. Failures come
    /// back in no fixed order, so this is what ties a failure to its input row.
    /// </summary>
    [XmlElement("security-key")]
    public SecurityLoginRoleConfigInfo SecurityKey {
      get { return this.SecurityKeyField; }
      set { this.SecurityKeyField = value; }
    }
  }

  /// <summary>
  /// Modifies attributes for multiple rows of the table.
  /// Can returns partial failure unless explicitly directed to fail on first failure.
  ///
  /// <br><br>
  /// Input Parameters:
  /// <br><i>attributes</i> - Attributes related to the user account.
  /// <br><i>continue-on-failure</i> (optional) - Determines whether API should continue
  /// processing further input (true) or stop (false) upon hitting an error condition.
  /// If not specified, it defaults to false.
  /// <br><i>max-failure-count</i> (optional) - Maximum number of failures allowed
  /// before it stops making any further changes. If specified, the API will automatically
  /// stop operating on remaining input upon reaching this failure count, even when
  /// continue-on-failure is set to true.
  /// <br><i>max-records</i> (optional) - The maximum number that will be operated.
  /// <br><i>query</i> - Query details.
  /// <br><i>return-failure-list</i> (optional) - If set to true, returns the list of records
  /// for which modification failed. Defaults to true if not specified.
  /// <br><i>return-success-list</i> (optional) - If set to true, returns the list of
  /// records that were successfully modified. Defaults to false if not specified.
  /// <br><br>
  /// Output Elements:
  /// <br><i>failure-list</i> (optional) - List of security-login-modify-iter-info elements containing key fields
  /// and error information. Errors can indicate the cause of the failure
  /// during actual modification (e.g. resource doesn't exist) or before the API
  /// even attempted the modification (e.g. input validation error). Order in which the
  /// errors are reported will not correspond with the original input elements.
  /// <br><i>next-tag</i> (optional) - Tag value for the next invocation
  /// (of the API). Absence of this field means that the API has completed successfully.
  /// <br><i>num-failed</i> (optional) - Number of instances which failed
  /// to receive the modification(s).
  /// <br><i>num-succeeded</i> (optional) - Number of instances that were modified successfully.
  /// <br><i>success-list</i> (optional) - List of security-login-modify-iter-info elements containing key fields that
  /// were modified successfully. Order in which the modifed instances are reported will
  /// not correspond with the original input elements.
  /// </summary>
  [XmlRoot("security-login-modify-iter")]
  public partial class SecurityLoginModifyIter : NaApi<SecurityLoginModifyIterResult> {
    private SecurityLoginAccountInfo AttributesField;
    private bool? ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private long? MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SecurityLoginAccountInfo QueryField;
    private bool? ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private bool? ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string TagField;
    /// <summary>
    /// Attributes holds the new values to apply, and Query picks which accounts receive them. Both
    /// use SecurityLoginAccountInfo, so fill in each one for its own role.
    /// </summary>
    [XmlElement("attributes")]
    public SecurityLoginAccountInfo Attributes {
      get { return this.AttributesField; }
      set { this.AttributesField = value; }
    }

    /// <summary>
    /// When unset, the server treats this as false, so the first error stops the run.
    /// </summary>
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure {
      get { return this.ContinueOnFailureField; }
      set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
    }

    /// <summary>
    /// Caps failures even when ContinueOnFailure is true. For example, with 3 the server stops
    /// working on the remaining input once three rows have failed.
    /// </summary>
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount {
      get { return this.MaxFailureCountField; }
      set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
    }

    /// <summary>
    /// Limits how many rows one call operates on. When rows remain, the result carries NextTag.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return this.MaxRecordsField; }
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }

    [XmlElement("query")]
    public SecurityLoginAccountInfo Query {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }

    /// <summary>
    /// Server defaults are true for the failure list and false for the success list. SuccessList
    /// therefore comes back null unless ReturnSuccessList is set to true.
    /// </summary>
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList {
      get { return this.ReturnFailureListField; }
      set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
    }

    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList {
      get { return this.ReturnSuccessListField; }
      set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
    }

    /// <summary>
    /// Leave null on the first call, then pass the previous result's NextTag to continue.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get { return this.TagField; }
      set { this.TagField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class SecurityLoginModifyIterResult : ApiResult {
    private SecurityLoginModifyIterInfo[] FailureListField;
    private string NextTagField;
    private long? NumFailedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private long? NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private SecurityLoginModifyIterInfo[] SuccessListField;
    /// <summary>
    /// Entries do not follow input order, so match them by their key fields rather than by
    /// position. The same applies to SuccessList.
    /// </summary>
    [XmlArrayItem("security-login-modify-iter-info"), XmlArray("failure-list")]
    public SecurityLoginModifyIterInfo[] FailureList {
      get { return this.FailureListField; }
      set { this.FailureListField = value; }
    }

    /// <summary>
    /// Absent once the whole operation has completed. If present, call again with it as Tag.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }

    /// <summary>
    /// Assigning sets NumFailedSpecified, and NumSucceeded behaves the same way.
    /// </summary>
    [XmlElement("num-failed")]
    public long? NumFailed {
      get { return this.NumFailedField; }
      set { this.NumFailedField = value; this.NumFailedSpecified = true; }
    }

    [XmlElement("num-succeeded")]
    public long? NumSucceeded {
      get { return this.NumSucceededField; }
      set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
    }

    [XmlArrayItem("security-login-modify-iter-info"), XmlArray("success-list")]
    public SecurityLoginModifyIterInfo[] SuccessList {
      get { return this.SuccessListField; }
      set { this.SuccessListField = value; }
    }
  }

  /// <summary>
  /// Holds information pertaining to a user account.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Application
  /// - Application(s) the user will access when making a login request.
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"amqp" - Advanced Message Queueing Protocol</li>
  ///   <li>"chroot" - Data ONTAP CHROOT SHELL</li>
  ///   <li>"console" - Data ONTAP Serial Console Shell</li>
  ///   <li>"decru-agent" - Decru Agent Authentication</li>
  ///   <li>"decru-service" - Decru Service Authentication</li>
  ///   <li>"http" - Hyper Text Transfer Protocol</li>
  ///   <li>"http_rgw" - HTTPS for StorageGRID Webscale</li>
  ///   <li>"https" - Hyper Text Transfer Protocol Secure</li>
  ///   <li>"http_admin" - HTTP Admin Vserver</li>
  ///   <li>"https_admin" - HTTPS Admin Vserver</li>
  ///   <li>"keymgr" - Key Manager Server</li>
  ///   <li>"https_ontapapi" - Data ONTAP XML API Interface Through HTTPS</li>
  ///   <li>"ontapi" - Data ONTAP XML API Interface</li>
  ///   <li>"rsh" - Remote Shell</li>
  ///   <li>"service-processor" - Service Processor</li>
  ///   <li>"ssh" - Secure Shell</li>
  ///   <li>"systemshell" - Data ONTAP SYSTEMSHELL</li>
  /// </ul></li>
  /// <li>Authentication-method
  /// (optional) - Authentication method allowed for this login.
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"certificate" - certificate authentication</li>
  ///   <li>"community" - SNMP community string authentication</li>
  ///   <li>"cryptkey" - SSH cryptographic challenge/response hash</li>
  ///   <li>"domain-account" - Data ONTAP CIFS domain server authentication</li>
  ///   <li>"krb5" - Kerberos authentication</li>
  ///   <li>"md5" - SSH cryptographic challenge/response hash</li>
  ///   <li>"nt_rsm" - RSM for IIS6 authentication</li>
  ///   <li>"nsswitch" - Data ONTAP local database authentication</li>
  ///   <li>"password" - plain text password authentication</li>
  ///   <li>"publickey" - SSH public key authentication</li>
  ///   <li>"saml" - SAML authentication</li>
  ///   <li>"usm" - SNMP USM authentication</li>
  /// </ul></li>
  /// <li>Comment
  /// (optional) - Comment related to this user account</li>
  /// <li>Is-locked
  /// (optional) - User account is locked if TRUE.</li>
  /// <li>Role-name
  /// (optional) - Role assigned to this management account.</li>
  /// <li>User-name
  /// (optional) - User login name.</li>
  /// <li>Vserver
  /// (optional) - Vserver to which this user account is applicable.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("security-login-account-info")]
  public partial class SecurityLoginAccountInfo : NaSerializable {
    private string ApplicationField;
    private string AuthenticationMethodField;
    private string CommentField;
    private bool? IsLockedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLockedSpecified;
    private string RoleNameField;
    private string UserNameField;
    private string VserverField;
    /// <summary>
    /// Application and AuthenticationMethod are plain strings that are not checked here. A value
    /// outside the documented lists is only rejected by the server.
    /// </summary>
    [XmlElement("application")]
    public string Application {
      get { return this.ApplicationField; }
      set { this.ApplicationField = value; }
    }

    [XmlElement("authentication-method")]
    public string AuthenticationMethod {
      get { return this.AuthenticationMethodField; }
      set { this.AuthenticationMethodField = value; }
    }

    [XmlElement("comment")]
    public string Comment {
      get { return this.CommentField; }
      set { this.CommentField = value; }
    }

    /// <summary>
    /// Assigning, even false, sets IsLockedSpecified, so an explicit false is still written rather
    /// than omitted.
    /// </summary>
    [XmlElement("is-locked")]
    public bool? IsLocked {
      get { return this.IsLockedField; }
      set { this.IsLockedField = value; this.IsLockedSpecified = true; }
    }

    [XmlElement("role-name")]
    public string RoleName {
      get { return this.RoleNameField; }
      set { this.RoleNameField = value; }
    }

    [XmlElement("user-name")]
    public string UserName {
      get { return this.UserNameField; }
      set { this.UserNameField = value; }
    }

    [XmlElement("vserver")]
    public string Vserver {
      get { return this.VserverField; }
      set { this.VserverField = value; }
    }
  }
}

namespace GaldaLor.Filer.Cluster.Security
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Creates a new role based on the given security parameters. If the return-record input
   /// parameter is used, this API returns the details of the newly created role.
   /// </para>
   /// </summary>
   [XmlRoot("security-login-role-create")]
   public partial class SecurityLoginRoleCreate: NaApi<SecurityLoginRoleCreateResult>
   {
       private string AccessLevelField;
       private string CommandDirectoryNameField;
       private bool? ReturnRecordField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
       private string RoleNameField;
       private string RoleQueryField;
       private string VserverField;
       /// <summary>
       /// <para>
       /// AccessLevel for command.
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("access-level")]
       public string AccessLevel
       {
           // Required, together with CommandDirectoryName, RoleName and Vserver.
           get { return this.AccessLevelField; }
           set{ this.AccessLevelField = value;}
       }
       /// <summary>
       /// <para>
       /// Command, command directory path or command path for which the role parameters are provided.
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("command-directory-name")]
       public string CommandDirectoryName
       {
           // Required. It accepts a single command, a command directory, or a full command path.
           get { return this.CommandDirectoryNameField; }
           set{ this.CommandDirectoryNameField = value;}
       }
       /// <summary>
       /// <para>
       /// If set to true, the API will return the record of newly created Vserver Role. The
       /// default value is false.
       /// </para>
       /// </summary>
       [XmlElement("return-record")]
       public bool? ReturnRecord
       {
           // Result.Result is filled only when this is true. The default is false.
           get { return this.ReturnRecordField; }
           set{ this.ReturnRecordField = value; ReturnRecordSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Role-name for which the role parameters are provided.
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("role-name")]
       public string RoleName
       {
           // Required. It names the role that receives the access level for the command.
           get { return this.RoleNameField; }
           set{ this.RoleNameField = value;}
       }
       /// <summary>
       /// <para>
       /// Query giving the constraints for granting privileges to a role. Query is mentioned in
       /// the form of :vserver,volume,snapshot
       /// </para>
       /// </summary>
       [XmlElement("role-query")]
       public string RoleQuery
       {
           // Takes the form :vserver,volume,snapshot and restricts where the granted access
           // applies. Null applies no constraint.
           get { return this.RoleQueryField; }
           set{ this.RoleQueryField = value;}
       }
       /// <summary>
       /// <para>
       /// Vserver name to which the role belongs
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("vserver")]
       public string Vserver
       {
           // Required. The role is created within this Vserver.
           get { return this.VserverField; }
           set{ this.VserverField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class SecurityLoginRoleCreateResult : ApiResult
   {
       private SecurityLoginRoleInfo ResultField;
       /// <summary>
       /// <para>
       /// Role attributes of the newly created role.
       /// </para>
       /// </summary>
       [XmlElement("result")]
       public SecurityLoginRoleInfo Result
       {
           // Null unless ReturnRecord was true in the request.
           get { return this.ResultField; }
           set{ this.ResultField = value;}
       }
   }
}

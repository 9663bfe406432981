namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///Reset privilege of given user or group.
	///<p>Attributes: non-required, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-privilege-reset-privilege")]
	public class CifsPrivilegeResetPrivilege : NaApi<CifsPrivilegeResetPrivilegeResult>
	{
        
        /// <summary>
        /// The only request element, and it names a single user or group, so resetting several
        /// names takes one call each.
        /// </summary>
        private string UserOrGroupNameField;
		
		/// <summary>
		///Username or Group name for which the privilege should be reset.
		///</summary>
		[XmlElement("user-or-group-name")]
		public string UserOrGroupName
		{
            get { return this.UserOrGroupNameField; }
            set { this.UserOrGroupNameField = value; }
		}

	}

	/// <summary>
	/// Declares no fields, so a reset returns nothing beyond what ApiResult carries.
	/// </summary>
	[XmlRoot("results")]
	public class CifsPrivilegeResetPrivilegeResult : ApiResult {
	}
}

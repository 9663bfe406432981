using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	///<summary>
	/// Creates the iSCSI service on the Vserver with the specified target name
	/// and optional alias. Optionally starts the iSCSI target after the
	/// creation.
	///
	/// <br>
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// EISCSI_SERVICE_EXISTS - iSCSI service already exists. Delete the existing
	/// one before continuing. 
	/// <br>
	/// EINVAL - Invalid alias name. 
	/// <br>
	/// EISCSI_ALIAS_EXISTS - Target alias name is already taken.
	/// Please specify a different alias name.
	/// <br></p>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT915859</jira>
	///
	[XmlRoot("iscsi-service-create")]
	public partial class IscsiServiceCreate : GaldaLor.NaApi<IscsiServiceCreateResult>
	{
		private string AliasNameField;
		private string NodeNameField;
		private bool? StartField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartSpecified;
		#region properties
		/// <summary>
		///
		/// <para>
		/// Optional alias name for the iSCSI service. The alias name is
		/// intended to provide a name for the target that can be more
		/// meaningful to iSCSI administrators than an iSCSI node name.
		/// </para>
		/// Attributes: modifiable.
		///
		///
		///<p>Range: "[[:alpha:]0-9][[:alpha:]0-9_.:-]{0,223}", ""
		///</p>
		/// </summary>
		[XmlElement("alias-name")]
		public string AliasName
		{
			// The pattern allows 1 to 224 characters: one leading letter or digit plus up to 223
			// more. The empty string is also listed. An alias already in use fails with
			// EISCSI_ALIAS_EXISTS.
			get { return this.AliasNameField; }
			set { this.AliasNameField = value; }
		}
		/// <summary>
		/// <para>
		/// This specifies the node name for this Data ONTAP 8.1+ iSCSI
		/// service. This node name must be an iSCSI qualified name (iqn).
		/// </para>
		/// Attributes: required-input disabled-check disable-extend.
		///
		///
		///<p>Range: "iqn\.1992-08\.com\.galdalor:[a-z0-9]+[a-z0-9_:-]{1,209}", "iqn\.1992-08\.com\.galdalor:sn\.[0-9]{10,}"
		///</p>
		/// </summary>
		[XmlElement("node-name")]
		public string NodeName
		{
			// Only a prefix. After "iqn.1992-08.com.galdalor:" it needs at least two lowercase
			// letters, digits, '_', ':' or '-'; the alternative is the "sn." form with ten or more
			// digits. The final name comes back in the result.
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
		/// <summary>
		/// <para>
		/// Start the iSCSI service on the Vserver after creation if this is
		/// 'true'; otherwise, leave it as stopped.
		/// </para>
		/// Attributes: modifiable.
		///
		///
		/// </summary>
		[XmlElement("start")]
		public bool? Start
		{
			get { return this.StartField; }
			// Any assignment, null included, raises StartSpecified, and nothing here lowers it
			// again.
			set { this.StartField = value; this.StartSpecified = true;}
		}
		#endregion properties
	}

	[XmlRoot("results")]
	public partial class IscsiServiceCreateResult: ApiResult
	{
		private string NodeNameField;
		#region properties
		/// <summary>
		/// <para>
		/// Unique node name for the iSCSI service. It contains the concatenation of
		/// the node prefix specified by the "-node-name" and a unique node suffix.
		/// For example, if the node name was given as 'iqn.1992-08.com.galdalor:abc'
		/// through the API, the final target name will be something like:
		/// 'iqn.1992-08.com.galdalor:abc-X-Y', where X and Y are some unique identifiers.
		/// </para>
		/// Attributes: required-output.
		///
		///
		/// </summary>
		[XmlElement("node-name")]
		public string NodeName
		{
			// Read the target name from here, not from the request, because the service appends a
			// unique suffix to the prefix that was sent.
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
		#endregion properties
	}
}

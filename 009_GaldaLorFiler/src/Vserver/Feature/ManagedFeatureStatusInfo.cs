using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Feature
{
	///<summary>
	/// This API is used to get the status of the configured features
	/// and check if the configuration is complete or not. For instance,
	/// SMB feature may be enabled and it may be missing one or more
	/// configurations necessary to complete the CIFS server creation.
	///
	///<p>Structure is:</p>
	/// <ul>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Feature.html#ManagedFeatureStatusInfo.FeatureName">FeatureName</a>:
	/// - This field desribes the name of the feature.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Feature.html#ManagedFeatureStatusInfo.Notes">Notes</a>:
	/// - This field provides the description of the state the
	/// feature is in if the state is "unconfigured" or inactive.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Feature.html#ManagedFeatureStatusInfo.Status">Status</a>:
	/// - This field indicates the status of the configuration
	/// of the feature. Status of the feature can be "inactive",
	/// "in_progress", "configured", or "unconfigured".
    ///  </li><br>
    ///</ul>
	///
	///</summary>
	///
	///<jira>BURT915879</jira>
	///
	[XmlRoot("managed-feature-status-info")]
	public partial class ManagedFeatureStatusInfo : GaldaLor.NaSerializable
	{
		private string FeatureNameField;
		private string NotesField;
		private string StatusField;
		#region properties
		/// <summary>
		/// <para>
		/// The name of the feature.
		/// </para>
		///
		/// </summary>
		[XmlElement("feature-name")]
		public string FeatureName
		{
			// Look status records up by this name; there is one record per feature.
			get { return this.FeatureNameField; }
			set { this.FeatureNameField = value; }
		}
		/// <summary>
		/// <para>
		/// Notes containing information about feature's configuration state.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("notes")]
		public string Notes
		{
			// Explains the state only when Status is "unconfigured" or "inactive"; it may be
			// absent otherwise.
			get { return this.NotesField; }
			set { this.NotesField = value; }
		}
		/// <summary>
		/// <para>
		/// The status of the configuration of the feature.
		/// </para>
		///
		///<p>Possible values:
		///<ul>
		///<li> "inactive" - Feature is inactive and configuration is unknown,
		///<li> "in_progress" - Feature's configuration is in progress,
		///<li> "configured" - Feature is cofigured and is active,
		///<li> "unconfigured" - Feature is not configured and is inactive,
		/// </ul>
		///
		///</p>
		/// </summary>
		[XmlElement("status")]
		public string Status
		{
			// A string: "inactive", "in_progress", "configured" or "unconfigured". Only
			// "configured" means the feature is set up and active.
			get { return this.StatusField; }
			set { this.StatusField = value; }
		}
		#endregion properties
	}
}

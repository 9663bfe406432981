using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume
{
	///
	/// <summary>
	/// The volume-destroy-async API removes the volume. This API
	/// executes in an asynchronous model. Unlike other API calls,
	/// when it returns, the volume destruction is not yet complete,
	/// and must then be tracked with the job-id element returned
	/// with this API call.
	/// </summary>
	///
	/// <param name='force'>
	/// FlexGroup only. The force option can be used with the
	/// volume-destroy-async API to destroy
	/// FlexGroups. Possible values:
	/// <ul>
	/// <li>
	/// "<code>true</code>" - Force destroy the FlexGroup. Force
	/// destroy option is set
	/// </li>
	/// <li>
	/// "<code>false</code>" - FlexGroup will be destroyed only
	/// if it's not online (Default)
	/// </li>
	/// </ul>
	/// </param>
	///
	[XmlRoot("volume-destroy-async")]
	public partial class VolumeDestroyAsync : NaApi<VolumeDestroyAsyncResult>
	{
		private Nullable<bool> ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private String VolumeNameField;
		/// <summary>
		/// Applies to FlexGroups only. With false, the default, a FlexGroup is destroyed only if it
		/// is not online. The setter also sets ForceSpecified, even for null.
		/// </summary>
		[XmlElement("force")]
		public Nullable<bool> Force
		{
			get { return ForceField; }
			set { ForceField = value; ForceSpecified = true; }
		}

		///
		/// <summary>
		/// Name of the volume to be destroyed by an
		/// asynchronous operation.
		/// </summary>
		///
		[XmlElement("volume-name")]
		public String VolumeName
		{
			// Destruction is still in progress when the call returns and must be tracked through
			// the returned job id.
			get { return VolumeNameField; }
			set { VolumeNameField = value; }
		}
	}
}

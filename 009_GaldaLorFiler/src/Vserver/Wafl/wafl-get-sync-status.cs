using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Wafl
{
	///
	/// <summary>
	/// Get the synchronization status of the node. This status is
	/// generated from a list of specified synchronization handles.
	/// This API must be used to track any discontinuities in
	/// replication between data-fencible components such as
	/// SnapVault, SnapMirror or load-sharing mirrors.
	/// </summary>
	///
	[XmlRoot("wafl-get-sync-status")]
	public partial class WaflGetSyncStatus : NaApi<WaflGetSyncStatusResult>
	{
		private WaflSyncHandle SyncHandleField;
		///
		/// <summary>
		/// Synchronization handle for a batch of operations.
		/// </summary>
		///
		[XmlElement("sync-handle")]
		public WaflSyncHandle SyncHandle
		{
			// Identifies the batch of operations whose synchronization status is requested.
			get { return SyncHandleField; }
			set { SyncHandleField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class WaflGetSyncStatusResult : ApiResult
	{
		private String StatusField;
		///
		/// <summary>
		/// The status of the synchronization. Currently, the
		/// return values can be either 'ok' or 'error'. If the
		/// status is 'error', the list of discontinuities is
		/// appended in the result. Possible values:<ul><li>
		/// "<code>error</code>" Synchronization status corresponds
		/// to an 'error' state. </li><li>
		/// "<code>ok</code>" Synchronization status corresponds to
		/// an 'ok' state. </li></ul>
		/// </summary>
		///
		[XmlElement("status")]
		public String Status
		{
			// Only "ok" and "error" are listed. A null means the reply had no status element,
			// which is neither value.
			get { return StatusField; }
			set { StatusField = value; }
		}
	}
}

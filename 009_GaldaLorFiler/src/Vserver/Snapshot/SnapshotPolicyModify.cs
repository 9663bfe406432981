namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for SnapshotPolicyModify
	///<para/>
	///Modify the attributes of a snapshot policy.
	///<para/>
	///DESCRIPTION
	///The snapshot-policy-modify API modifies the existing attributes of a snapshot
	///policy. The given attributes are the ones that needs to be changed. The snapshot
	///policy to be modified must be specified through parameter 'policy'.
	///<para/>
	///INPUT:
	///policy: Name of the snapshot policy that is to be modified.
	///comment: Optional comment about the policy.
	///enabled: Optional value to enable the snapshot policy, which is default.
	///Possible values: 'true' or 'false'.
	///supplemental:
	///<para/>
	///policy-cluster: Change the cluster value of the schdule 
	/// specified at index.
	///<para/>
	///schedule1: The name of the first schedule.
	///schedule1-cluster: The cluster of the first schedule.
	///count1: The maximum number of snapshots to be created with the first schedule.
	///prefix1: The snapshot prefix to be prepended to the automatically created
	///snapshots taken with the first schedule.
	///snapmirror-label1: The label to attach to the SnapMirror copies created with
	///the first schedule. This label may then be matched on a SnapMirror control
	///rule.
	///retention-count1: The maximum number of hourly snapshots to save.
	///retention-days1: The maximum number of daily snapshots to save.
	///retention-weeks1: The maximum number of weekly snapshots to save.
	///retention-months1: The maximum number of monthly snapshots to save.
	///<para/>
	///<para/>
	///schedule2: The name of the second schedule.
	///schedule2-cluster: The cluster of the second schedule.
	///count2: The maximum number of snapshots to be created with the second schedule.
	///prefix2: The snapshot prefix to be prepended to the automatically created
	///snapshots taken with the second schedule.
	///snapmirror-label2: The label to attach to the SnapMirror copies created with
	///the second schedule. This label may then be matched on a SnapMirror control
	///rule.
	///retention-count2: The maximum number of hourly snapshots to save.
	///retention-days2: The maximum number of daily snapshots to save.
	///retention-weeks2: The maximum number of weekly snapshots to save.
	///retention-months2: The maximum number of monthly snapshots to save.
	///<para/>
	///<para/>
	///schedule3: The name of the third schedule.
	///schedule3-cluster: The cluster of the third schedule.
	///count3: The maximum number of snapshots to be created with the third schedule.
	///prefix3: The snapshot prefix to be prepended to the automatically created
	///snapshots taken with the third schedule.
	///snapmirror-label3: The label to attach to the SnapMirror copies created with
	///the third schedule. This label may then be matched on a SnapMirror control rule.
	///retention-count3: The maximum number of hourly snapshots to save.
	///retention-days3: The maximum number of daily snapshots to save.
	///retention-weeks3: The maximum number of weekly snapshots to save.
	///retention-months3: The maximum number of monthly snapshots to save.
	///<para/>
	///<para/>
	///schedule4: The name of the fourth schedule.
	///schedule4-cluster: The cluster of the fourth schedule.
	///count4: The maximum number of snapshots to be created with the fourth schedule.
	///prefix4: The snapshot prefix to be prepended to the automatically created
	///snapshots taken with the fourth schedule.
	///snapmirror-label4: The label to attach to the SnapMirror copies created with
	///the fourth schedule. This label may then be matched on a SnapMirror control rule.
	///retention-count4: The maximum number of hourly snapshots to save.
	///retention-days4: The maximum number of daily snapshots to save.
	///retention-weeks4: The maximum number of weekly snapshots to save.
	///retention-months4: The maximum number of monthly snapshots to save.
	///<para/>
	///<para/>
	///schedule5: The name of the fifth schedule.
	///schedule5-cluster: The cluster of the fifth schedule.
	///count5: The maximum number of snapshots to be created with the fifth schedule.
	///prefix5: The snapshot prefix to be prepended to the automatically created
	///snapshots taken with the fifth schedule.
	///snapmirror-label5: The label to attach to the SnapMirror copies created
	///with the fifth schedule. This label may then be matched on a SnapMirror
	///control rule.
	///retention-count5: The maximum number of hourly snapshots to save.
	///retention-days5: The maximum number of daily snapshots to save.
	///retention-weeks5: The maximum number of weekly snapshots to save.
	///retention-months5: The maximum number of monthly snapshots to save.
	///<para/>
	///changesnapshotpolicyexclude: Set this to 'true' to exclude /vol/<vol>/.snapshot/<window-seg>
	///from the snapshot policy.
	///changesnapshotpolicyinclude: Set this to 'true' to include /vol/<vol>/.snapshot/<window-seg>
	///into the snapshot policy. 
	///</summary>
	///
	[XmlRoot("snapshot-policy-modify")]
	public partial class SnapshotPolicyModify : NaApi<SnapshotPolicyModifyResult>
	{
		private string CommentField;
		private bool? EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
		private string PolicyField;
		#region Public Properties
		/// <summary>
		///Optional comment about the policy.
		///</summary>
		[XmlElement("comment")]
		public string Comment
		{
			// A null comment is not written, which leaves the policy's current comment unchanged.
			// Only the attributes given are modified.
			get { return this.CommentField; }
			set { this.CommentField = value; }
		}
		
		/// <summary>
		///Optional value to enable the snapshot policy, which is default.Possible values: 'true' or 'false'.
		///</summary>
		[XmlElement("enabled")]
		public bool? Enabled
		{
			get { return this.EnabledField; }
			// Any assignment, including false, is sent and changes the policy. Leave it unassigned
			// to keep the current enabled state.
			set { this.EnabledField = value; this.EnabledSpecified = true; }
		}
		
		/// <summary>
		///Name of the snapshot policy that is to be modified.
		///</summary>
		[XmlElement("policy")]
		public string Policy
		{
			// Identifies which existing policy to modify. The other members only carry changes to
			// it.
			get { return this.PolicyField; }
			set { this.PolicyField = value; }
		}

		#endregion
	}
}

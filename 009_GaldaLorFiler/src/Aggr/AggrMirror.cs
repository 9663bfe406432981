namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for AggrMirror
	///<para/>
	///Re-mirror the specified aggregate and replace broken or
	///missing disks in a mirrored aggregate
	///<para/>
	///DESCRIPTION
	///The aggr-mirror API re-mirrors the specified aggregate.
	///If possible, it replaces broken or missing disks in a 
	///mirrored aggregate.
	///<para/>
	///INPUT PARAMETERS
	///<para/>
	///aggregate:	Name of the aggregate which needs to be re-mirrored.
	///<para/>
	///allow-mixed-rpm:	Specify whether replacement disks with different RPMs
	///than aggreagte disks are allowed.
	///<para/>
	///allow-same-carrier:	Specify whether replacement disks with common hardware
	///carriers are allowed.
	///<para/>
	///destroy:	Specify whether disks without a valid label should be destoryed
	///if such disks were needed to replace broken disks.
	///<para/>
	///force:		Continue operation despite warnings. Default is 'false'.
	///<para/>
	///ignore-pool-checks:		Specify whether checks on disks pool numbers should be
	///ignored.
	///<para/>
	///mirror-disks:	Specify disks to be added to a mirrored aggregate as replacement
	///for failed disks. The option may be specified multiple times to add more than one
	///disk to the mirrored aggregate.
	///<para/>
	///mirror-name:	Specify the name prefix to be given to the mirrored aggregate.
	///<para/>
	///override-vfiler-ownership:	Override the check on ownershipt of disks by a vfiler.
	///<para/>
	///preview:	Specify whether the operation should do the actual re-mirroring or just
	///report on whether the operation would have succeeded without descroying any
	///data. This is an optional parameter and the default value is 'false'.
	///<para/>
	///pre-check:	Can be specified on a non-root aggregate to check if the operation
	///can be executed successfully without additional privileges. This is an optional
	///parameter and the default value is 'false'.
	///<para/>
	///victim-aggregate:	Name of the victim 0 disk aggregate.
	///</summary>
	///
	[XmlRoot("aggr-mirror")]
	public partial class AggrMirror : NaApi<AggrMirrorResult>
	{
		private string AggregateField;
		private bool? AllowMixedRpmField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowMixedRpmSpecified;
		private bool? AllowSameCarrierField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private bool? IgnorePoolChecksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnorePoolChecksSpecified;
		private DiskInfo[] MirrorDisksField;
		private bool? OverrideVfilerOwnershipField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverrideVfilerOwnershipSpecified;
		private bool? PreCheckField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreCheckSpecified;
		private string VictimAggregateField;
		#region Public Properties
		/// <summary>
		///Name of the aggregate.
		///</summary>
		[XmlElement("aggregate")]
		public string Aggregate
		{
			// Names the aggregate to re-mirror. The other members only adjust which replacement
			// disks are accepted.
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
		
		/// <summary>
		///Specify whether replacement disks with different RPMs than aggreagte disks are allowed.
		///</summary>
		[XmlElement("allow-mixed-rpm")]
		public bool? AllowMixedRpm
		{
			// Each bool option below follows the same rule. A null value never assigned is left
			// out and the server default applies. Once assigned, the value is sent, even when it
			// is false.
			get { return this.AllowMixedRpmField; }
			set { this.AllowMixedRpmField = value; this.AllowMixedRpmSpecified = true; }
		}
		
		/// <summary>
		///Specify whether replacement disks with common hardware carriers are allowed.
		///</summary>
		[XmlElement("allow-same-carrier")]
		public bool? AllowSameCarrier
		{
			get { return this.AllowSameCarrierField; }
			set { this.AllowSameCarrierField = value; this.AllowSameCarrierSpecified = true; }
		}
		
		/// <summary>
		///Continue operation despite warnings. Default is 'false'.
		///</summary>
		[XmlElement("force")]
		public bool? Force
		{
			// Makes the operation continue despite warnings. The server default is false.
			get { return this.ForceField; }
			set { this.ForceField = value; this.ForceSpecified = true; }
		}
		
		/// <summary>
		///Specify whether checks on disks pool numbers should be ignored.
		///</summary>
		[XmlElement("ignore-pool-checks")]
		public bool? IgnorePoolChecks
		{
			get { return this.IgnorePoolChecksField; }
			set { this.IgnorePoolChecksField = value; this.IgnorePoolChecksSpecified = true; }
		}
		
		/// <summary>
		///Specify disks to be added to a mirrored aggregate  as replacement for failed disks. The option  may be specified multiple times to add more than one disk to the mirrored aggregate.
		///</summary>
		[XmlArray("mirror-disks")]
		[XmlArrayItem("disk-info")]
		public DiskInfo[] MirrorDisks
		{
			// Serialized as <mirror-disks> with one <disk-info> child per replacement disk. A null
			// array sends no disk list.
			get { return this.MirrorDisksField; }
			set { this.MirrorDisksField = value; }
		}
		
		/// <summary>
		///Override the check on ownershipt of disks by a vfiler.
		///</summary>
		[XmlElement("override-vfiler-ownership")]
		public bool? OverrideVfilerOwnership
		{
			get { return this.OverrideVfilerOwnershipField; }
			set { this.OverrideVfilerOwnershipField = value; this.OverrideVfilerOwnershipSpecified = true; }
		}
		
		/// <summary>
		///Can be specified on a non-root aggregate to check if the operation can be executed successfully without additional privileges. This is an optional parameter and the default value is 'false'.
		///</summary>
		[XmlElement("pre-check")]
		public bool? PreCheck
		{
			// Per its summary, this is meant for non-root aggregates. It checks whether the
			// operation can run without extra privileges. Findings come back in
			// AggrMirrorResult.PreCheckResults.
			get { return this.PreCheckField; }
			set { this.PreCheckField = value; this.PreCheckSpecified = true; }
		}
		
		/// <summary>
		///Name of the victim 0 disk aggregate.
		///</summary>
		[XmlElement("victim-aggregate")]
		public string VictimAggregate
		{
			// Names the aggregate that supplies disks for the mirror.
			get { return this.VictimAggregateField; }
			set { this.VictimAggregateField = value; }
		}

		#endregion
	}
}

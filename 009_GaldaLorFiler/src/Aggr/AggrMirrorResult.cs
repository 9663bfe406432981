namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for AggrMirror 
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
	[XmlRoot("results")]
	public partial class AggrMirrorResult : ApiResult
	{
		private DiskInfo[] BadDisksField;
		private WarningCode[] PreCheckResultsField;
		#region Public Properties
		/// <summary>
		///A list of bad disk names.
		///</summary>
		[XmlArray("bad-disks")]
		[XmlArrayItem("disk-info")]
		public DiskInfo[] BadDisks
		{
			// Lists disks the operation reported as bad, each as a <disk-info> element. This stays
			// unset when the response has no <bad-disks> element.
			get { return this.BadDisksField; }
			set { this.BadDisksField = value; }
		}
		
		/// <summary>
		///Pre-check cestination cannot be determined because suitable disk are not available
		///using named (victim aggregate) and unnamed options. 
		///explanation of what is the pre-check result supposed to mean 
		///	WARNING-CODE = 4196419.
		///</summary>
		[XmlArray("pre-check-results")]
		[XmlArrayItem("warning-code")]
		public WarningCode[] PreCheckResults
		{
			// Each <warning-code> child becomes one WarningCode entry. These are filled when the
			// request set PreCheck, and each reports why a destination could not be determined.
			get { return this.PreCheckResultsField; }
			set { this.PreCheckResultsField = value; }
		}

		#endregion
	}
}

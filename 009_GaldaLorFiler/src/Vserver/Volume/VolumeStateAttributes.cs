using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume
{
	///
	/// <summary>
	/// Volume state information list.
	/// </summary>
	///
	[XmlRoot("volume-state-attributes")]
	public partial class VolumeStateAttributes : NaSerializable
	{
		private Nullable<bool> BecomeNodeRootAfterRebootField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BecomeNodeRootAfterRebootSpecified;
		private Nullable<bool> ForceNvfailOnDrField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceNvfailOnDrSpecified;
		private Nullable<bool> IgnoreInconsistentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreInconsistentSpecified;
		private Nullable<bool> InNvfailedStateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InNvfailedStateSpecified;
		private Nullable<bool> IsClusterVolumeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterVolumeSpecified;
		private Nullable<bool> IsConstituentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSpecified;
		private Nullable<bool> IsInconsistentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInconsistentSpecified;
		private Nullable<bool> IsInvalidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInvalidSpecified;
		private Nullable<bool> IsJunctionActiveField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsJunctionActiveSpecified;
		private Nullable<bool> IsMovingField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMovingSpecified;
		private Nullable<bool> IsNodeRootField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeRootSpecified;
		private Nullable<bool> IsNvfailEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNvfailEnabledSpecified;
		private Nullable<bool> IsQuiescedInMemoryField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsQuiescedInMemorySpecified;
		private Nullable<bool> IsQuiescedOnDiskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsQuiescedOnDiskSpecified;
		private Nullable<bool> IsUnrecoverableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnrecoverableSpecified;
		private Nullable<bool> IsVolumeInCutoverField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVolumeInCutoverSpecified;
		private Nullable<bool> IsVserverRootField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVserverRootSpecified;
		private String StateField;
		///
		/// <summary>
		/// If true, then the volume becomes the node root after
		/// a reboot.
		/// </summary>
		///
		[XmlElement("become-node-root-after-reboot")]
		public Nullable<bool> BecomeNodeRootAfterReboot
		{
			// Every setter in this class also sets its Specified flag, including when assigning
			// null, and only ever to true. Assigning a member therefore always includes it in what
			// is sent.
			get { return BecomeNodeRootAfterRebootField; }
			set { BecomeNodeRootAfterRebootField = value; BecomeNodeRootAfterRebootSpecified = true; }
		}

		///
		/// <summary>
		/// Is not available. Always return false.
		/// </summary>
		///
		[XmlElement("force-nvfail-on-dr")]
		public Nullable<bool> ForceNvfailOnDr
		{
			get { return ForceNvfailOnDrField; }
			set { ForceNvfailOnDrField = value; ForceNvfailOnDrSpecified = true; }
		}

		///
		/// <summary>
		/// Ignore-inconsistent flag controls what action need to
		/// be taken when volume is in in-consistent state.
		/// Possible values:<ul><li>
		/// "<code>true</code>" </li><li>
		/// "<code>false</code>" </li></ul>
		/// </summary>
		///
		[XmlElement("ignore-inconsistent")]
		public Nullable<bool> IgnoreInconsistent
		{
			// A bool serializes as "true" or "false", which matches the listed values.
			get { return IgnoreInconsistentField; }
			set { IgnoreInconsistentField = value; IgnoreInconsistentSpecified = true; }
		}

		///
		/// <summary>
		/// Whether the volume is in nvfailed state.
		/// </summary>
		///
		[XmlElement("in-nvfailed-state")]
		public Nullable<bool> InNvfailedState
		{
			// Reports that the volume has entered the nvfailed state. IsNvfailEnabled only reports
			// that nvfail protection is switched on.
			get { return InNvfailedStateField; }
			set { InNvfailedStateField = value; InNvfailedStateSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is a cluster volume.
		/// </summary>
		///
		[XmlElement("is-cluster-volume")]
		public Nullable<bool> IsClusterVolume
		{
			get { return IsClusterVolumeField; }
			set { IsClusterVolumeField = value; IsClusterVolumeSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is a constituent of
		/// a flexgroup.
		/// </summary>
		///
		[XmlElement("is-constituent")]
		public Nullable<bool> IsConstituent
		{
			// True marks a FlexGroup constituent, not a standalone volume.
			get { return IsConstituentField; }
			set { IsConstituentField = value; IsConstituentSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is in an
		/// inconsistent state.
		/// </summary>
		///
		[XmlElement("is-inconsistent")]
		public Nullable<bool> IsInconsistent
		{
			get { return IsInconsistentField; }
			set { IsInconsistentField = value; IsInconsistentSpecified = true; }
		}

		///
		/// <summary>
		/// Indicates whether a vserver volume is invalid.
		/// </summary>
		///
		[XmlElement("is-invalid")]
		public Nullable<bool> IsInvalid
		{
			get { return IsInvalidField; }
			set { IsInvalidField = value; IsInvalidSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is mounted.
		/// </summary>
		///
		[XmlElement("is-junction-active")]
		public Nullable<bool> IsJunctionActive
		{
			// True means the volume is mounted.
			get { return IsJunctionActiveField; }
			set { IsJunctionActiveField = value; IsJunctionActiveSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is being moved.
		/// </summary>
		///
		[XmlElement("is-moving")]
		public Nullable<bool> IsMoving
		{
			get { return IsMovingField; }
			set { IsMovingField = value; IsMovingSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is a node root
		/// volume.
		/// </summary>
		///
		[XmlElement("is-node-root")]
		public Nullable<bool> IsNodeRoot
		{
			get { return IsNodeRootField; }
			set { IsNodeRootField = value; IsNodeRootSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is enabled for nvfail
		/// protection.
		/// </summary>
		///
		[XmlElement("is-nvfail-enabled")]
		public Nullable<bool> IsNvfailEnabled
		{
			get { return IsNvfailEnabledField; }
			set { IsNvfailEnabledField = value; IsNvfailEnabledSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume has been quiesced in
		/// memory.
		/// </summary>
		///
		[XmlElement("is-quiesced-in-memory")]
		public Nullable<bool> IsQuiescedInMemory
		{
			// The in-memory and on-disk quiesce states are separate flags and can be checked
			// independently.
			get { return IsQuiescedInMemoryField; }
			set { IsQuiescedInMemoryField = value; IsQuiescedInMemorySpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume has been quiesced on
		/// the disk.
		/// </summary>
		///
		[XmlElement("is-quiesced-on-disk")]
		public Nullable<bool> IsQuiescedOnDisk
		{
			get { return IsQuiescedOnDiskField; }
			set { IsQuiescedOnDiskField = value; IsQuiescedOnDiskSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is unrecoverable.
		/// </summary>
		///
		[XmlElement("is-unrecoverable")]
		public Nullable<bool> IsUnrecoverable
		{
			get { return IsUnrecoverableField; }
			set { IsUnrecoverableField = value; IsUnrecoverableSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the volume is in a cutover.
		/// </summary>
		///
		[XmlElement("is-volume-in-cutover")]
		public Nullable<bool> IsVolumeInCutover
		{
			get { return IsVolumeInCutoverField; }
			set { IsVolumeInCutoverField = value; IsVolumeInCutoverSpecified = true; }
		}

		///
		/// <summary>
		/// Specifies whether the volume is the root volume of a
		/// vserver.
		/// </summary>
		///
		[XmlElement("is-vserver-root")]
		public Nullable<bool> IsVserverRoot
		{
			get { return IsVserverRootField; }
			set { IsVserverRootField = value; IsVserverRootSpecified = true; }
		}

		///
		/// <summary>
		/// Define the state of the volume. Possible values:<ul><li>
		/// "<code>online</code>" Volume is online.</li><li>
		/// "<code>quiesced</code>" Volume has been quiesced.</li><li>
		/// "<code>offline</code>" Volume is offline. </li></ul>
		/// </summary>
		///
		[XmlElement("state")]
		public String State
		{
			// Only "online", "quiesced" and "offline" are listed.
			get { return StateField; }
			set { StateField = value; }
		}
	}
}

/*
 * Serializable vmhost-info record with a flat set of elements, two UUID strings among them. Most
 * fields are strings kept verbatim, including the boot time, BIOS release date and network
 * addresses, so nothing is parsed or validated here. The four CPU counts and the memory value are
 * numeric, and each pairs with a public Specified flag that XmlSerializer checks before writing
 * the element. The matching setter raises the flag, and deserialization raises it whenever the
 * element is present.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("vmhost-info")]
	public partial class VmhostInfo : NaSerializable
	{
		/// <summary>
		/// Distinct from VmhostUuid; the two are read from separate elements and nothing relates
		/// them.
		/// </summary>
		private string VmUuidField;
		/// <summary>
		/// Stored as text rather than DateTime, so any format the element holds is accepted
		/// unchanged.
		/// </summary>
		private string VmhostBiosReleaseDateField;
		private string VmhostBiosVersionField;
		/// <summary>
		/// Also a string, not a DateTime; callers that need a time value must parse it themselves.
		/// </summary>
		private string VmhostBootTimeField;
		/// <summary>
		/// Specified flags for the clock rate and the core, socket and thread counts follow. A flag
		/// stays false, and its element is skipped on output, until its property is assigned or the
		/// element is read.
		/// </summary>
		private Nullable<long> VmhostCpuClockRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmhostCpuClockRateSpecified;
		private Nullable<long> VmhostCpuCoreCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmhostCpuCoreCountSpecified;
		private Nullable<long> VmhostCpuSocketCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmhostCpuSocketCountSpecified;
		/// <summary>
		/// No relation among the socket, core and thread counts is checked; each is an independent
		/// long?.
		/// </summary>
		private Nullable<long> VmhostCpuThreadCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmhostCpuThreadCountSpecified;
		/// <summary>
		/// A plain string, unlike the structured SnapmirrorError used in the schedule record; a
		/// null value leaves the element out.
		/// </summary>
		private string VmhostErrorField;
		private string VmhostGatewayField;
		private string VmhostHardwareVendorField;
		private string VmhostHypervisorField;
		/// <summary>
		/// IP address, gateway and netmask are separate strings, with no address parsing.
		/// </summary>
		private string VmhostIpAddressField;
		/// <summary>
		/// Held as decimal rather than long, so fractional memory amounts can be represented;
		/// VmhostMemorySpecified governs whether it is written.
		/// </summary>
		private Nullable<decimal> VmhostMemoryField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmhostMemorySpecified;
		private string VmhostModelField;
		private string VmhostNameField;
		private string VmhostNetmaskField;
		/// <summary>
		/// Processor id and type are free text with no Specified flags.
		/// </summary>
		private string VmhostProcessorIdField;
		private string VmhostProcessorTypeField;
		private string VmhostSoftwareVendorField;
		/// <summary>
		/// Read from vmhost-uuid; the vm-uuid element goes to VmUuid instead.
		/// </summary>
		private string VmhostUuidField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("vm-uuid")]
		public string VmUuid
		{
			get { return this.VmUuidField; }
			set { this.VmUuidField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-bios-release-date")]
		public string VmhostBiosReleaseDate
		{
			get { return this.VmhostBiosReleaseDateField; }
			set { this.VmhostBiosReleaseDateField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-bios-version")]
		public string VmhostBiosVersion
		{
			get { return this.VmhostBiosVersionField; }
			set { this.VmhostBiosVersionField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-boot-time")]
		public string VmhostBootTime
		{
			get { return this.VmhostBootTimeField; }
			set { this.VmhostBootTimeField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-cpu-clock-rate")]
		public Nullable<long> VmhostCpuClockRate
		{
			get { return this.VmhostCpuClockRateField; }
			// Each assignment, null included, marks VmhostCpuClockRateSpecified true; set the flag
			// back to false directly to omit the element.
			set { this.VmhostCpuClockRateField = value; this.VmhostCpuClockRateSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-cpu-core-count")]
		public Nullable<long> VmhostCpuCoreCount
		{
			get { return this.VmhostCpuCoreCountField; }
			set { this.VmhostCpuCoreCountField = value; this.VmhostCpuCoreCountSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-cpu-socket-count")]
		public Nullable<long> VmhostCpuSocketCount
		{
			get { return this.VmhostCpuSocketCountField; }
			set { this.VmhostCpuSocketCountField = value; this.VmhostCpuSocketCountSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-cpu-thread-count")]
		public Nullable<long> VmhostCpuThreadCount
		{
			get { return this.VmhostCpuThreadCountField; }
			set { this.VmhostCpuThreadCountField = value; this.VmhostCpuThreadCountSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-error")]
		public string VmhostError
		{
			get { return this.VmhostErrorField; }
			set { this.VmhostErrorField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-gateway")]
		public string VmhostGateway
		{
			get { return this.VmhostGatewayField; }
			set { this.VmhostGatewayField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-hardware-vendor")]
		public string VmhostHardwareVendor
		{
			get { return this.VmhostHardwareVendorField; }
			set { this.VmhostHardwareVendorField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-hypervisor")]
		public string VmhostHypervisor
		{
			get { return this.VmhostHypervisorField; }
			set { this.VmhostHypervisorField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-ip-address")]
		public string VmhostIpAddress
		{
			get { return this.VmhostIpAddressField; }
			set { this.VmhostIpAddressField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-memory")]
		public Nullable<decimal> VmhostMemory
		{
			get { return this.VmhostMemoryField; }
			// Like the CPU counts, setting VmhostMemory raises its flag on every call.
			set { this.VmhostMemoryField = value; this.VmhostMemorySpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-model")]
		public string VmhostModel
		{
			get { return this.VmhostModelField; }
			set { this.VmhostModelField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-name")]
		public string VmhostName
		{
			get { return this.VmhostNameField; }
			set { this.VmhostNameField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-netmask")]
		public string VmhostNetmask
		{
			get { return this.VmhostNetmaskField; }
			set { this.VmhostNetmaskField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-processor-id")]
		public string VmhostProcessorId
		{
			get { return this.VmhostProcessorIdField; }
			set { this.VmhostProcessorIdField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-processor-type")]
		public string VmhostProcessorType
		{
			get { return this.VmhostProcessorTypeField; }
			set { this.VmhostProcessorTypeField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-software-vendor")]
		public string VmhostSoftwareVendor
		{
			get { return this.VmhostSoftwareVendorField; }
			set { this.VmhostSoftwareVendorField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("vmhost-uuid")]
		public string VmhostUuid
		{
			get { return this.VmhostUuidField; }
			set { this.VmhostUuidField = value; }
		}
	}
}

using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
	/// <summary>
	/// Get the diagnostic configuration of the cluster
	/// </summary>
	[XmlRoot("diagnosis-config-get")]
	public partial class DiagnosisConfigGet : NaApi<DiagnosisConfigGetResult> {
		private DiagnosisConfigInfo DesiredAttributesField;
		private string MonitorField;
		private string NodeField;
	
		/// <summary>
		/// If specified, the API will return only the specified attributes
		///  of the
		/// object being returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public DiagnosisConfigInfo DesiredAttributes {
			// This is a template. Filling fields here limits which attributes come back, and
			// leaving it null asks for all of them.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		/// Name of the monitor
		/// </summary>
		[XmlElement("monitor")]
		public string Monitor {
			// Monitor and Node together select the configuration that is returned.
			get { return this.MonitorField; }
			set { this.MonitorField = value; }
		}

		/// <summary>
		/// Name of the node
		/// </summary>
		[XmlElement("node")]
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
	}
}

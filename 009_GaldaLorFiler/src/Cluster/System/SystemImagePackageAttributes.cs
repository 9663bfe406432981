using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	[XmlRoot("system-image-package-attributes")]
	public partial class SystemImagePackageAttributes : NaSerializable
	{
		private string NodeField;
		private string PackageField;
		/// <summary>
		/// Name of the node on which this package is installed.
		/// </summary>
		[XmlElement(@"node")]
		public string Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		/// <summary>
		/// Full path to the GaldaLor Data ONTAP package that
		/// is installed on the node.
		/// </summary>
		[XmlElement(@"package")]
		public string Package
		{
			// A full path, not a bare file name, and it only means something together with Node.
			get { return this.PackageField; }
			set { this.PackageField = value; }
		}
	}
}

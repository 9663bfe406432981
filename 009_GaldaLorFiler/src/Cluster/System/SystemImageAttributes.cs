/*
 * Holds one system-image-attributes element for XML serialization. It has image, node, version and
 * path strings, a non-nullable InstallTime Int32, and two Nullable booleans, IsCurrent and
 * IsDefault, whose Specified flags are raised by their setters.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.System
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("system-image-attributes")]
	public partial class SystemImageAttributes : GaldaLor.NaSerializable {
		private string ImageField;
		/// <summary>
		/// Non-nullable with no flag, so install-time is always written and reads as 0 when the
		/// element is missing. A zero therefore cannot be told apart from an absent value.
		/// </summary>
		private global::System.Int32 InstallTimeField;
		private global::System.Nullable< global::System.Boolean > IsCurrentField;
		/// <summary>
		/// IsCurrent and IsDefault each have their own flag, and no relation between them is
		/// enforced here.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCurrentSpecified;
		private global::System.Nullable< global::System.Boolean > IsDefaultField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDefaultSpecified;
		private string KernelPathField;
		private string NodeField;
		private string RootfsPathField;
		private string VersionField;
		/// <summary>
		/// system-image-attributes / image
		/// </summary>
		[XmlElement("image")]
		public string Image
		{
			get { return this.ImageField;  }
			set { this.ImageField = value; }
		}

		/// <summary>
		/// system-image-attributes / install-time
		/// </summary>
		[XmlElement("install-time")]
		public global::System.Int32 InstallTime
		{
			get { return this.InstallTimeField;  }
			set { this.InstallTimeField = value; }
		}

		/// <summary>
		/// system-image-attributes / is-current
		/// </summary>
		[XmlElement("is-current")]
		public global::System.Nullable< global::System.Boolean > IsCurrent
		{
			get { return this.IsCurrentField;  }
			// Assigning null still raises IsCurrentSpecified, so clearing the value does not stop
			// the flag from being true.
			set { this.IsCurrentField = value; this.IsCurrentSpecified = true; }
		}

		/// <summary>
		/// system-image-attributes / is-default
		/// </summary>
		[XmlElement("is-default")]
		public global::System.Nullable< global::System.Boolean > IsDefault
		{
			get { return this.IsDefaultField;  }
			set { this.IsDefaultField = value; this.IsDefaultSpecified = true; }
		}

		/// <summary>
		/// system-image-attributes / kernel-path
		/// </summary>
		[XmlElement("kernel-path")]
		public string KernelPath
		{
			get { return this.KernelPathField;  }
			set { this.KernelPathField = value; }
		}

		/// <summary>
		/// system-image-attributes / node
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField;  }
			set { this.NodeField = value; }
		}

		/// <summary>
		/// system-image-attributes / rootfs-path
		/// </summary>
		[XmlElement("rootfs-path")]
		public string RootfsPath
		{
			get { return this.RootfsPathField;  }
			set { this.RootfsPathField = value; }
		}

		/// <summary>
		/// system-image-attributes / version
		/// </summary>
		[XmlElement("version")]
		public string Version
		{
			get { return this.VersionField;  }
			// Version is raw text, and no parsing or ordering of versions is done here.
			set { this.VersionField = value; }
		}

	}


	// system-image-attributes


}

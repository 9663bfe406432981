using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
	[XmlRoot("required-action-info")]
	public partial class RequiredActionInfo : NaSerializable {
		private string ActionField;
		private string AdviceField;
		private string ErrorField;
		/// <summary>
		///Action that needs to be taken by the user.
		///</summary>
		[XmlElement("action")]
		public string Action {
			get { return this.ActionField; }
			set { this.ActionField = value; }
		}

		/// <summary>
		///Indicates what additional steps need to be taken by the user.
		///</summary>
		[XmlElement("advice")]
		public string Advice {
			get { return this.AdviceField; }
			set { this.AdviceField = value; }
		}

		/// <summary>
		///Indicates what needs to be done to take the necessary action.
		///</summary>
		[XmlElement("error")]
		public string Error {
			get { return this.ErrorField; }
			set { this.ErrorField = value; }
		}

		/// <summary>
		/// Action, Advice and Error are plain strings copied from the reply. None of them is
		/// required or checked here.
		/// </summary>
		public RequiredActionInfo() {
		}
	}

} // end namespace

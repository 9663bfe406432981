using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
	/// <summary>
	/// Generate autosupport with performance archive
	/// </summary>
	/// <param name="CaseNumber">
	/// <em>Optional, advanced property</em>. Support case number. (No corresponding ONTAP interface option)<br /><br />
	/// </param>
	/// <param name="Duration">
	/// Duration to be used in the UTC-ISO-8601 format. If a start-date is given but not a duration, the duration is assumed to be "PT0H".<br /><br />
	/// </param>
	/// <param name="EndDate">
	/// If omitted, assumed to be the current time. Assumed to be in local timezone unless Z-suffixed, for example 2013-08-12T17:00:00Z.<br /><br />
	/// <em>Default value:</em> 1<br /><br />
	/// </param>
	/// <param name="Force">
	/// If true, do not require explicit confirmation before proceeding.<br /><br />
	/// <em>Default value:</em> false<br /><br />
	/// </param>
	/// <param name="Message">
	/// Message indicating the nature of the message.<br /><br />
	/// </param>
	/// <param name="NodeName">
	/// If omitted, all nodes are assumed.<br /><br />
	/// </param>
	/// <param name="StartDate">
	/// If omitted, assumed to be one hour before the end-date.<br /><br />
	/// </param>
	/// <param name="Uri">
	/// Destination address to send message in addition to autosupport configuration.  HTTP, HTTPS, and TLS-protected SMTP are supported. Use the same syntax as the 'smtp-hosts" option in an Autosupport configuration.<br /><br />
	/// </param>
	[XmlRoot("autosupport-invoke-performance-archive")]
	public partial class AutosupportInvokePerformanceArchive : NaApi<AutosupportInvokePerformanceArchiveResult> {
		private string CaseNumberField;
		private string DurationField;
		private Nullable<int> EndDateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EndDateSpecified;
		private Nullable<bool> ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string MessageField;
		private string NodeNameField;
		private Nullable<int> StartDateField;
		private string UriField;
		/// <summary>
		///<em>Optional, advanced property</em>. Support case number. (No corresponding ONTAP interface option)<br /><br />
		///</summary>
		[XmlElement("case-number")]
		public string CaseNumber {
			get { return this.CaseNumberField; }
			set { this.CaseNumberField = value; }
		}

		/// <summary>
		///Duration to be used in the UTC-ISO-8601 format. If a start-date is given but not a duration, the duration is assumed to be "PT0H".<br /><br />
		///</summary>
		[XmlElement("duration")]
		public string Duration {
			get { return this.DurationField; }
			// Duration is an ISO 8601 period such as PT2H. If StartDate is given without a
			// Duration, the window is PT0H, which has zero length.
			set { this.DurationField = value; }
		}

		/// <summary>
		///If omitted, assumed to be the current time. Assumed to be in local timezone unless Z-suffixed, for example 2013-08-12T17:00:00Z.<br /><br />
		///<em>Default value:</em> 1<br /><br />
		///</summary>
		[XmlElement("end-date")]
		public Nullable<int> EndDate {
			get { return this.EndDateField; }
			// An omitted EndDate means the current time, and an omitted StartDate means one hour
			// earlier, so sending neither covers the last hour.
			set { this.EndDateField = value; EndDateSpecified = true; }
		}

		/// <summary>
		///If true, do not require explicit confirmation before proceeding.<br /><br />
		///<em>Default value:</em> false<br /><br />
		///</summary>
		[XmlElement("force")]
		public Nullable<bool> Force {
			get { return this.ForceField; }
			// Force defaults to false. Setting it to true skips the explicit confirmation step.
			set { this.ForceField = value; ForceSpecified = true; }
		}

		/// <summary>
		///Message indicating the nature of the message.<br /><br />
		///</summary>
		[XmlElement("message")]
		public string Message {
			get { return this.MessageField; }
			set { this.MessageField = value; }
		}

		/// <summary>
		///If omitted, all nodes are assumed.<br /><br />
		///</summary>
		[XmlElement("node-name")]
		public string NodeName {
			get { return this.NodeNameField; }
			// Leaving NodeName null targets every node.
			set { this.NodeNameField = value; }
		}

		/// <summary>
		///If omitted, assumed to be one hour before the end-date.<br /><br />
		///</summary>
		[XmlElement("start-date")]
		public Nullable<int> StartDate {
			get { return this.StartDateField; }
			set { this.StartDateField = value; }
		}

		/// <summary>
		///Destination address to send message in addition to autosupport configuration.  HTTP, HTTPS, and TLS-protected SMTP are supported. Use the same syntax as the 'smtp-hosts" option in an Autosupport configuration.<br /><br />
		///</summary>
		[XmlElement("uri")]
		public string Uri {
			get { return this.UriField; }
			// Uri adds a destination on top of the configured ones rather than replacing them.
			set { this.UriField = value; }
		}

		/// <summary>
		/// Every member is optional, so an instance with nothing set asks for the last hour on all
		/// nodes.
		/// </summary>
		public AutosupportInvokePerformanceArchive() {
		}
	}

	/// <summary>
	/// The result declares no members of its own.
	/// </summary>
	[XmlRoot("results")]
	public class AutosupportInvokePerformanceArchiveResult : ApiResult {

	}

} // end namespace

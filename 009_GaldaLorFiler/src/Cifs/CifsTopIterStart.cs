using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Begin iteration of cifs-top data retrieval. <br>
	/// In releases of ONTAP starting with Data ONTAP 8.2, normally
	/// it is no longer necessary to end an iteration. The syntax
	/// of the ..iter-end API remains the same for backward compatibility
	/// purposes. The ..end API is allowed but is required
	///  only in the case where this ..start API returned an error
	/// and you need to terminate the session anyway.
	/// </summary>
	[XmlRoot("cifs-top-iter-start")]
	public partial class CifsTopIterStart : NaApi<CifsTopIterStartResult> {
		private string AvgtypeField;
		private long? MaxclientsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxclientsSpecified;
		private string SortgroupField;
	
		/// <summary>
		/// The average type (options <code>current</code>,
		/// <code>instant</code>, <code>hourly</code>). The default value
		/// is current.
		/// </summary>
		[XmlElement("avgtype")]
		public string Avgtype {
			// One of current, instant or hourly. XmlSerializer leaves out a null string, so the
			// filer default, current, applies.
			get { return this.AvgtypeField; }
			set { this.AvgtypeField = value; }
		}

		/// <summary>
		/// Maximum number of clients to report in a batch
		/// </summary>
		[XmlElement("maxclients")]
		public long? Maxclients {
			get { return this.MaxclientsField; }
			set {
				this.MaxclientsField = value;
				// Only assigned values get this flag, so an unassigned Maxclients is not marked
				// for sending.
				this.MaxclientsSpecified = true;
			}
		}

		/// <summary>
		/// Method of grouping (options <code>client</code>, <code>user</code>,
		/// <code>volume</code>, <code>qtree</code>, <code>share</code>, <code>file</code>,
		/// <code>system</code>). The default value is client.
		/// </summary>
		[XmlElement("sortgroup")]
		public string Sortgroup {
			// One of client, user, volume, qtree, share, file or system. Null leaves the default,
			// client.
			get { return this.SortgroupField; }
			set { this.SortgroupField = value; }
		}
	}
}

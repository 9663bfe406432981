/*
 * Request object for perf-preset-create. It names a preset, attaches an optional comment,
 * expiration length, archive switch and privilege, and lists its PresetDetailInfo entries. Each
 * nullable option is written only after its setter has raised the paired Specified flag.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Perf
{
	[XmlRoot("perf-preset-create")]
	public partial class PerfPresetCreate : NaApi<PerfPresetCreateResult>
	{
		private string CommentField;
		/// <summary>
		/// Typed int, unlike the Int64 counts in the other requests here, so it cannot hold values
		/// above 2147483647.
		/// </summary>
		private Nullable<int> ExpirationLengthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationLengthSpecified;
		private Nullable<bool> IsArchiveEnabledField;
		/// <summary>
		/// Setting IsArchiveEnabled = false raises this flag and sends an explicit false; leaving
		/// the property untouched sends nothing.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsArchiveEnabledSpecified;
		private string PresetField;
		/// <summary>
		/// Written as preset-detail-infos with one preset-detail-info child per entry, in array
		/// order. A null array leaves the wrapper out.
		/// </summary>
		private GaldaLor.Filer.Cluster.Perf.PresetDetailInfo[] PresetDetailInfosField;
		/// <summary>
		/// Privilege is a free string sent as it is and omitted while null.
		/// </summary>
		private string PrivilegeField;
		/// <summary>
		/// The Comment element.
		/// </summary>
		[XmlElement("comment")]
		public string Comment
		{
			get { return this.CommentField; }
			set { this.CommentField = value; }
		}
		/// <summary>
		/// The ExpirationLength element.
		/// </summary>
		[XmlElement("expiration-length")]
		public Nullable<int> ExpirationLength
		{
			get { return this.ExpirationLengthField; }
			set { this.ExpirationLengthField = value; this.ExpirationLengthSpecified = true; }
		}
		/// <summary>
		/// The IsArchiveEnabled element.
		/// </summary>
		[XmlElement("is-archive-enabled")]
		public Nullable<bool> IsArchiveEnabled
		{
			get { return this.IsArchiveEnabledField; }
			set { this.IsArchiveEnabledField = value; this.IsArchiveEnabledSpecified = true; }
		}
		/// <summary>
		/// The Preset element.
		/// </summary>
		[XmlElement("preset")]
		public string Preset
		{
			get { return this.PresetField; }
			set { this.PresetField = value; }
		}
		/// <summary>
		/// The PresetDetailInfos element.
		/// </summary>
		[XmlArray("preset-detail-infos")]
		[XmlArrayItem("preset-detail-info")]
		public GaldaLor.Filer.Cluster.Perf.PresetDetailInfo[] PresetDetailInfos
		{
			get { return this.PresetDetailInfosField; }
			set { this.PresetDetailInfosField = value; }
		}
		/// <summary>
		/// The Privilege element.
		/// </summary>
		[XmlElement("privilege")]
		public string Privilege
		{
			get { return this.PrivilegeField; }
			set { this.PrivilegeField = value; }
		}
	}
}

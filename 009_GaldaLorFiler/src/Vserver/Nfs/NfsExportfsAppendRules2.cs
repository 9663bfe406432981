/*
 * Maps the nfs-exportfs-append-rules-2 request, which sends an array of exports-rule-info-2
 * entries with optional persistent and verbose switches. Its result reads back two pathname-info
 * arrays, exported-pathnames and loaded-pathnames.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
	[XmlRoot("nfs-exportfs-append-rules-2")]
	public partial class NfsExportfsAppendRules2 : NaApi<NfsExportfsAppendRules2Result>
	{
		private bool? PersistentField;
		/// <summary>
		/// Persistent and Verbose each write their element only after their setter has run, because
		/// XmlSerializer checks these flags first.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
		private ExportsRuleInfo2[] RulesField;
		private bool? VerboseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
		[XmlElement("persistent")]
		public bool? Persistent
		{
			get { return PersistentField; }
			set { PersistentField = value; PersistentSpecified = true; }
		}

		/// <summary>
		/// An assigned empty array still produces an empty rules wrapper element, while null leaves
		/// the wrapper out.
		/// </summary>
		[XmlArray("rules")]
		[XmlArrayItem("exports-rule-info-2")]
		public ExportsRuleInfo2[] Rules
		{
			get { return RulesField; }
			set { RulesField = value; }
		}

		[XmlElement("verbose")]
		public bool? Verbose
		{
			get { return VerboseField; }
			set { VerboseField = value; VerboseSpecified = true; }
		}
	}

	[XmlRoot("results")]
	public partial class NfsExportfsAppendRules2Result : ApiResult
	{
		private PathnameInfo[] ExportedPathnamesField;
		private PathnameInfo[] LoadedPathnamesField;
		[XmlArray("exported-pathnames")]
		[XmlArrayItem("pathname-info")]
		public PathnameInfo[] ExportedPathnames
		{
			get { return ExportedPathnamesField; }
			set { ExportedPathnamesField = value; }
		}

		[XmlArray("loaded-pathnames")]
		[XmlArrayItem("pathname-info")]
		public PathnameInfo[] LoadedPathnames
		{
			get { return LoadedPathnamesField; }
			set { LoadedPathnamesField = value; }
		}
	}
}

/*
 * Pairs a parameterless system-get-ontapi-version request with a result holding major-version and
 * minor-version as nullable longs.
 */
namespace GaldaLor.Filer.System {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("system-get-ontapi-version")]
	public class SystemGetOntapiVersion : NaApi<SystemGetOntapiVersionResult> {
	}

	[XmlRoot("results")]
	public partial class SystemGetOntapiVersionResult : ApiResult {
		/// <summary>
		/// Each part is null if its element is missing from the reply, so test both before
		/// comparing versions.
		/// </summary>
		private Nullable<long> MajorVersionField;
		private Nullable<long> MinorVersionField;
		[XmlElement("major-version")]
		public Nullable<long> MajorVersion {
			get { return MajorVersionField; }
			set { MajorVersionField = value; }
		}

		[XmlElement("minor-version")]
		public Nullable<long> MinorVersion {
			get { return MinorVersionField; }
			set { MinorVersionField = value; }
		}
	}
}

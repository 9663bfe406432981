using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.File
{
	///<summary>START reporting the file block usage.
	///The cookie returned from this API should be used
	///in subsequent GET and END calls
	///while reporting the file usage. To operate on an external
	///from a node that doesn't own this volume, the cookie,
	///cluster and volume identifier can be specified
	///in an ONTAPI request.
	///
	/// This command should only be run at the directory containing
	/// symlinks for each qtree in the volume. Otherwise file usage
	/// information may be reported inaccurately.
	///
    ///<p>Attributes: non-modifiable.
    ///
    ///<p>Possible Input Errors:
	/// <br>
	///
	/// ENOMEM - Insufficient memory to perform operation.
	///
	/// <br>
	///
	/// ENOENT - Path does not exist.
	///
	/// <br>
	///
	/// EINVAL - Path is not a directory in NFS namespace.
	///
	///
	/// <br></p>
	///
	///This API works in the node context.
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::system, ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT894599</jira>
	///
	[XmlRoot("file-usage-start")]
	public partial class FileUsageStart : GaldaLor.NaApi<FileUsageStartResult>
	{
		private Decimal? LengthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LengthSpecified;
		private string PathField;
		private Decimal? StartOffsetField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartOffsetSpecified;
		#region properties

		///<param name="Length">Degree of parallelism for this scanner
		///</param>
		[XmlElement("length")]
		public Decimal? Length
		{
			// Degree of parallelism for the scanner.
			get { return this.LengthField; }
			// Any assignment, null included, raises LengthSpecified.
			set { this.LengthField = value; this.LengthSpecified = true;}
		}
		///<param name="Path">The path to start usage scan at.
		///</param>
		[XmlElement("path")]
		public string Path
		{
			get { return this.PathField; }
			// Run it at the directory holding one symlink per qtree in the volume, otherwise usage
			// may be misreported. The path must exist (ENOENT) and be a directory in the NFS
			// namespace (EINVAL).
			set { this.PathField = value; }
		}
		///<param name="StartOffset">The starting index of this scanner
		///</param>
		[XmlElement("start-offset")]
		public Decimal? StartOffset
		{
			get { return this.StartOffsetField; }
			// Starting index of this scanner. Any assignment raises StartOffsetSpecified.
			set { this.StartOffsetField = value; this.StartOffsetSpecified = true;}
		}
		#endregion properties
	}

	[XmlRoot("results")]
	public partial class FileUsageStartResult: ApiResult
	{
		private string CookieField;
		///<param name="Cookie">Cookie to be used in further file
		///usage operations
		///</param>
		[XmlElement("cookie")]
		public string Cookie
		{
			get { return this.CookieField; }
			// Keep this and pass it to every later GET and END call of the same scan. From a node
			// that does not own the volume, the cluster and volume identifiers must accompany it.
			set { this.CookieField = value; }
		}
	}
}

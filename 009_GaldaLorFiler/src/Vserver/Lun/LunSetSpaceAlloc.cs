/*
 * Request lun-set-space-alloc with a path string and a nullable enable value. Unlike LunIndex in
 * lun-move-resume, the enable value has no Specified flag, and the result type declares no members
 * of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
	[XmlRoot("lun-set-space-alloc")]
	public partial class LunSetSpaceAlloc : NaApi<LunSetSpaceAllocResult>
	{
		private bool? EnableField;
		private string PathField;
		[XmlElement("enable")]
		public bool? Enable
		{
			get { return EnableField; }
			set { EnableField = value; }
		}

		[XmlElement("path")]
		public string Path
		{
			get { return PathField; }
			set { PathField = value; }
		}
	}

	[XmlRoot("results")]
	public class LunSetSpaceAllocResult : ApiResult
	{
	}
}

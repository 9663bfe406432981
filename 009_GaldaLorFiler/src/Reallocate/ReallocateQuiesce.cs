/*
 * Request written as a reallocate-quiesce element whose only content is a path string, paired with
 * ReallocateQuiesceResult through the NaApi argument.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate
{
	[global::System.Xml.Serialization.XmlRootAttribute("reallocate-quiesce")]
	public partial class ReallocateQuiesce : NaApi <GaldaLor.Filer.Reallocate.ReallocateQuiesceResult >
	{
		private string PathField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("path")]
		public string Path
		{
			get { return this.PathField; }
			set { this.PathField = value; }
		}
	}
}

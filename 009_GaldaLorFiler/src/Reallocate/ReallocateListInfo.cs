/*
 * Request written as a reallocate-list-info element with a path string and an optional verbose
 * flag. The NaApi argument pairs it with ReallocateListInfoResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate
{
	[global::System.Xml.Serialization.XmlRootAttribute("reallocate-list-info")]
	public partial class ReallocateListInfo : NaApi <GaldaLor.Filer.Reallocate.ReallocateListInfoResult >
	{
		private string PathField;
		private Nullable<bool> VerboseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
		
		[global::System.Xml.Serialization.XmlElementAttribute("path")]
		public string Path
		{
			get { return this.PathField; }
			set { this.PathField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("verbose")]
		public Nullable<bool> Verbose	
		{
			get { return this.VerboseField; }
			// Any assignment, null included, sets VerboseSpecified, which XmlSerializer consults
			// before writing the verbose element.
			set { this.VerboseField = value; this.VerboseSpecified = true; }
		}
	}
}

/*
 * Request and reply for cifs-user-home-directory-path-get. The request sends a username and a
 * CifsUserHomeDirectoryPath as desired-attributes. The results reply returns one
 * CifsUserHomeDirectoryPath under attributes, so the same record type both selects fields and
 * carries the answer.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-user-home-directory-path-get")]
	public partial class CifsUserHomeDirectoryPathGet : NaApi<CifsUserHomeDirectoryPathGetResult>
	{
		private GaldaLor.Filer.Vserver.Cifs.CifsUserHomeDirectoryPath DesiredAttributesField;
		/// <summary>
		/// Written under username when non-null; there is no Specified flag because it is a
		/// reference type.
		/// </summary>
		private string UsernameField;
		
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public GaldaLor.Filer.Vserver.Cifs.CifsUserHomeDirectoryPath DesiredAttributes
		{
			get
			{
				return this.DesiredAttributesField;
			}
			set
			{
				this.DesiredAttributesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("username")]
		public string Username
		{
			get
			{
				return this.UsernameField;
			}
			set
			{
				this.UsernameField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsUserHomeDirectoryPathGetResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Null after reading a reply that has no attributes element.
		/// </summary>
		private GaldaLor.Filer.Vserver.Cifs.CifsUserHomeDirectoryPath AttributesField;
		
		[System.Xml.Serialization.XmlElementAttribute("attributes")]
		public GaldaLor.Filer.Vserver.Cifs.CifsUserHomeDirectoryPath Attributes
		{
			get
			{
				return this.AttributesField;
			}
			set
			{
				this.AttributesField = value;
			}
		}
	}
}
#pragma warning restore 1591

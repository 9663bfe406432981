/*
 * Reply shape for starting the relationship status iteration, reading a records count and a tag
 * string from the results element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnapvaultPrimaryRelationshipStatusListIterStartResult : ApiResult
	{
		private Nullable<long> RecordsField;
		/// <summary>
		/// Returned as text; nothing here passes it into a later request.
		/// </summary>
		private string TagField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("records")]
		public Nullable<long> Records	
		{
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}

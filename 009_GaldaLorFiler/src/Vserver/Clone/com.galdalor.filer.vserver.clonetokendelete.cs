/*
 * Request for clone-token-delete, holding a node string and a token-uuid string, and its results
 * reply, which adds no members to GaldaLor.ApiResult. Each string is written only when non-null.
 * Nothing here checks the token-uuid format or that node is set.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Clone
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Clone;
	
	
	[System.Xml.Serialization.XmlRootAttribute("clone-token-delete")]
	public partial class CloneTokenDelete : NaApi<CloneTokenDeleteResult>
	{
		private string NodeField;
		private string TokenUuidField;
		
		[System.Xml.Serialization.XmlElementAttribute("node")]
		public string Node
		{
			get
			{
				return this.NodeField;
			}
			set
			{
				this.NodeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("token-uuid")]
		public string TokenUuid
		{
			get
			{
				return this.TokenUuidField;
			}
			set
			{
				this.TokenUuidField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CloneTokenDeleteResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591

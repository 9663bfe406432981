#pragma warning disable 1591

namespace GaldaLor.Filer.Cluster.Vserver
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Cluster.Vserver;
	
	
	[System.Xml.Serialization.XmlRootAttribute("vserver-destroy")]
	public partial class VserverDestroy : NaApi<VserverDestroyResult>
	{
		/// <summary>
		/// Backs VserverName; when it is null, no vserver-name element is written.
		/// </summary>
		private string VserverNameField;
		
		/// <summary>
		/// Request that names one vserver. The reply class adds nothing to GaldaLor.ApiResult.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("vserver-name")]
		public string VserverName
		{
			get
			{
				return this.VserverNameField;
			}
			set
			{
				this.VserverNameField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class VserverDestroyResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591

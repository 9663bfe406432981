using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cf
{
	///
	/// <summary>
	/// Enables a negotiated failover for a module.
	/// </summary>
	/// 
	/// <param name='module'>
	/// The module to enable negotiated failover for.
	/// Possible values:<ul><li>
	/// "<code>vld</code>" </li><li>
	/// "<code>disk</code>" </li><li>
	/// "<code>all</code>" </li></ul>
	/// </param>
	///
	[XmlRoot("cf-negotiated-failover-enable")]
	public partial class CfNegotiatedFailoverEnable : NaApi<CfNegotiatedFailoverEnableResult>
	{
		private String ModuleField;
		/// <summary>
		/// Sent as the module element. Only "vld", "disk" and "all" are listed as accepted values,
		/// and this setter passes any string through unchecked.
		/// </summary>
		[XmlElement("module")]
		public String Module
		{
			get { return ModuleField; }
			set { ModuleField = value; }
		}
	}
	
	/// <summary>
	/// Every response type in these files uses the root name results, so the XML root alone does
	/// not tell them apart. This one adds no members.
	/// </summary>
	[XmlRoot("results")]
	public class CfNegotiatedFailoverEnableResult : ApiResult
	{
	}
}

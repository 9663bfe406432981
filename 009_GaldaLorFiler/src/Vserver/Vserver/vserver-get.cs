using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver
{
	///
	/// <summary>
	/// The Vserver API retrieves information about the named
	/// Vserver. If multiple Vservers are hosted on physical
	/// systems, then only the "admin" Vserver can request
	/// information about another Vserver. If a non-"admin" Vserver
	/// requests information about another Vserver, this request
	/// will fail.
	/// </summary>
	///
	[XmlRoot("vserver-get")]
	public partial class VserverGet : NaApi<VserverGetResult>
	{
		private VserverInfo DesiredAttributesField;
		///
		/// <summary>
		/// Specifies the attributes that should be returned about
		/// the queried Vserver. If this parameter is not provided,
		/// no attributes will be returned.
		/// </summary>
		///
		[XmlElement("desired-attributes")]
		public VserverInfo DesiredAttributes
		{
			// Left null, Attributes comes back without any attributes. Requests from a non-admin
			// Vserver about another Vserver fail.
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class VserverGetResult : ApiResult
	{
		private VserverInfo AttributesField;
		///
		/// <summary>
		/// Attributes about the queried Vserver.
		/// </summary>
		///
		[XmlElement("attributes")]
		public VserverInfo Attributes
		{
			// Carries only the members asked for in DesiredAttributes.
			get { return AttributesField; }
			set { AttributesField = value; }
		}
	}
}

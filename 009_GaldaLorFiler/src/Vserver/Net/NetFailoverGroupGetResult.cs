using GaldaLor.Filer.Vserver.Net;

namespace GaldaLor.Filer.Vserver.Net {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of NetFailoverGroupGet.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetFailoverGroupGetResult : GaldaLor.ApiResult {
		private NetFailoverGroupInfo AttributesField;
        /// <summary>
        /// Current failover group attributes<br/>
        /// <br/>
        /// This property is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlElement("attributes")]
		public NetFailoverGroupInfo Attributes { 
			// The attributes element is optional, so a response without it leaves this null; check
			// it before reading any members.
			get { return AttributesField; }
			set { AttributesField = value; }
		}
	}
}

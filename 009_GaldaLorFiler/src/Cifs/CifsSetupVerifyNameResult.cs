namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CifsSetupVerifyName 
	///<para/>
	///CIFS docs
	///<para/>
	///DESCRIPTION
	///The cifs-setup-verify-name API verifies the presence of a specified
	///workstation or domain controller on the network. For a domain controller,
	///this API tests whether the CIFS domain name was properly registered on the
	///network and whether the server in that domain can respond to NetLogon
	///requests. For a workstation, this API tests whether the NetBIOS name was
	///properly registered on the network and whether the server using that name can
	///respond to an SMB request.
	///<para/>
	///INPUTS:
	///<para/>
	///NAME (name,required, type:string)
	///<para/>
	///This field specifies the name of either a domain controller or a workstation
	///machine name.
	///<para/>
	///RECOMMENDATIONS: The input fields are described in more detail below
	///<para/>
	///FORCE (force,optional, type:bool, default value:false)
	///<para/>
	///The value of this field specifies whether the session should be terminated
	///even if in use.
	///<para/>
	///TYPE (type,required, type:string)
	///<para/>
	///The value of this field specifies whether the name is of domain or server.
	///added in 8.1
	///<para/>
	///RETURNS:
	///<para/>
	///IS-IN-DOMAIN (is-in-domain, type:bool)
	///<para/>
	///The field appears only if TYPE is "domain" and the specified name is a domain
	///name. If the name is a domain, the value of this field specifies whether a
	///server in that domain is reachable.
	///<para/>
	///IS-IN-USE (is-in-use,optional, type:bool)
	///<para/>
	///The field appears only if the TYPE is "server". The value of this field
	///specifies whether the name is in-use when a TCP connection is established
	///with the server.
	///</summary>
	///
	[XmlRoot("results")]
	public partial class CifsSetupVerifyNameResult : ApiResult
	{
		private bool? IsInDomainField;
		private bool? IsInUseField;
		#region Public Properties
		/// <summary>
		///The field appears only if TYPE is "domain" and the specified name is a domain name. If the name is a domain, the value of this field specifies whether a server in that domain is reachable.
		///</summary>
		[XmlElement("is-in-domain")]
		public bool? IsInDomain
		{
			// Present only when the request's type was "domain" and the name is a domain name.
			// When the element is absent this stays unset, so treat null as "not checked" rather
			// than "not reachable".
			get { return this.IsInDomainField; }
			set { this.IsInDomainField = value; }
		}
		/// <summary>
		///The field appears only if the TYPE is "server". The value of this field specifies whether the name is in-use when a TCP connection is established with the server.
		///</summary>
		[XmlElement("is-in-use")]
		public bool? IsInUse
		{
			// Present only when the request's type was "server". A null here means the check did
			// not apply, not that the name is free.
			get { return this.IsInUseField; }
			set { this.IsInUseField = value; }
		}

		#endregion
	}
}

using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fcp
{
	///<summary>
	/// Sets the name of the FCP node for a Vserver.
	///
	/// <p>Possible Input Errors:
	///  <br>
	/// EFCP_SERVICE_NOT_EXIST - The fcp service does not exist. 
	/// <br>
	/// EINVAL - Invalid WWP name
	///
	/// <br></p>
	/// <p>Possible Errors:</p>
	/// <ul>
    ///  <li>
    ///EINTERNALERROR - An internal error has occurred.
    ///  </li><br>
    ///  <li>
    ///EVSERVERSTATE - The operation requires Vserver to be in a partially active state.
	/// The Vserver is currently partially active, which means the FCP operation
	/// is not allowed right now.
    ///  </li><br>
    ///  <li>
    ///EDUPVERIFY - The Name already exists.
    ///  </li><br>
    ///</ul>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT893366</jira>
	///
	[XmlRoot("fcp-node-set-name")]
	public partial class FcpNodeSetName : GaldaLor.NaApi<FcpNodeSetNameResult>
	{
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string NodeNameField;
		#region properties
		/// <summary>
		/// <para>
		/// Force name change regardless of number of LIFS using the
		/// WWPN.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		/// </summary>
		[XmlElement("force")]
		public bool? Force
		{
			get { return this.ForceField; }
			// Any assignment, null included, raises ForceSpecified. True changes the name
			// regardless of how many LIFs use the WWPN.
			set { this.ForceField = value; this.ForceSpecified = true;}
		}
		/// <summary>
		/// <para>
		/// Name of the FCP node.
		/// </para>
		/// Attributes: required-input.
		///
		///
		///<p>Range: ["^([5-6][0-9A-Fa-f]:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]{2}:[0-9A-Fa-f]:[0-9A-Fa-f]{7})|(2[0-9A-Fa-f]{15})$"]
		///</p>
		/// </summary>
		[XmlElement("node-name")]
		public string NodeName
		{
			// Either the colon-separated form starting with 5 or 6, or 16 hex digits starting with
			// 2. A name already in use fails with EDUPVERIFY.
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; a successful rename returns nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class FcpNodeSetNameResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}

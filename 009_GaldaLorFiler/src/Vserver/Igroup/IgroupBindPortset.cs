using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Igroup
{
	///<summary>
	/// Bind a portset to an igroup.
	/// <br>
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// EAPINOTFOUND - Initiator group does not exist. 
	/// <br>
	/// ESIZE - Portset contains more ports than the licensed number. 
	/// <br>
	/// EDUPVERIFY - Portset already bound to this initiator group. 
	/// <br></p>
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
	///<jira>BURT917535</jira>
	///
	[XmlRoot("igroup-bind-portset")]
	public partial class IgroupBindPortset : GaldaLor.NaApi<IgroupBindPortsetResult>
	{
		private string InitiatorGroupNameField;
		private string PortsetNameField;
		#region properties
		/// <summary>
		/// <para>
		/// Specifies the iGroup to which the portset will be bound.
		/// </para>
		/// Attributes: key required-input.
		///
		///
		///<p>Range: [..], ""
		///</p>
		///</summary>
		[XmlElement("initiator-group-name")]
		public string InitiatorGroupName
		{
			// Key naming an existing group. The call fails with EAPINOTFOUND if the group is
			// missing, and with EDUPVERIFY if this portset is already bound to it.
			get { return this.InitiatorGroupNameField; }
			set { this.InitiatorGroupNameField = value; }
		}
		/// <summary>
		/// <para>
		/// Specifies the name of the portset.
		/// </para>
		/// Attributes: required-input.
		///
		///
		///<p>Range: [..], ""
		///</p>
		///</summary>
		[XmlElement("portset-name")]
		public string PortsetName
		{
			// Fails with ESIZE when the portset holds more ports than the licensed number.
			get { return this.PortsetNameField; }
			set { this.PortsetNameField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; a successful bind returns nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class IgroupBindPortsetResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}

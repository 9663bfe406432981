using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Igroup
{
	///<summary>
	/// This API adds the specified initiator to the initiator group.
	/// If the -force option is false, this API will simply return an
	/// error if an initiator with the same WWN and char type alias
	/// name already exists. If the -force option is true, then an
	/// error is returned only if there is a duplicated initiator with
	/// the same WWN and WWPN alias type.
	/// <br>
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// EREFERENCED - Specified WWN or WWPN Alias is already present in some other
	/// initiator group. 
	/// <br>
	/// EINVAL - Specified WWN is not valid. 
	/// <br>
	/// EDUPVERIFY - Specified Initiator already exists in this initiator group. 
	/// <br>
	/// ENO_UUID - Failed to generate node a uuid.
	///
	/// <br>
	/// EINVAL - invalid alias.
	///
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
	///<jira>BURT915855</jira>
	///
	[XmlRoot("igroup-add")]
	public partial class IgroupAdd : GaldaLor.NaApi<IgroupAddResult>
	{
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string InitiatorField;
		private string InitiatorGroupNameField;
		#region properties
		/// <summary>
		/// <para>
		/// Do not return an error if an iGroup member with the same WWN and WWPN
		/// already exists.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		/// </summary>
		[XmlElement("force")]
		public bool? Force
		{
			get { return this.ForceField; }
			// Any assignment, null included, raises ForceSpecified. With false, an existing
			// initiator with the same WWN and alias type fails the call; with true, only a
			// duplicate with the same WWN and WWPN alias type does.
			set { this.ForceField = value; this.ForceSpecified = true;}
		}
		/// <summary>
		/// <para>
		/// The 48-int WWN or iqn name of the initiator to add. The expected
		/// format is "%hh:%hh:%hh:%hh:%hh:%hh:%hh:%hh".
		/// </para>
		/// Attributes: required-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("initiator")]
		public string Initiator
		{
			get { return this.InitiatorField; }
			// A WWN of eight colon-separated hex pairs, xx:xx:xx:xx:xx:xx:xx:xx, or an iqn name.
			// It fails with EREFERENCED if already present in another group, and EDUPVERIFY if
			// already in this one.
			set { this.InitiatorField = value; }
		}
		/// <summary>
		/// <para>
		/// The name of the initiator group the initiator(s) are to be
		/// added to.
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
			// Key: the group receiving the initiator.
			get { return this.InitiatorGroupNameField; }
			set { this.InitiatorGroupNameField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; a successful add returns nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class IgroupAddResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}

using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Clock
{
	///<summary>
	/// Return the named timezone.
	/// There can be multiple timezones set on the system,
	/// one for each vserver. Also, when called in the context of a Vserver,
	/// only the timezone associated with this Vserver context will be
	/// returned.
	/// A list of timezones may be found in the /etc/timezone.cfg file
	///
    /// <p>Attributes: non-modifiable.
    ///
    ///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::system, ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
    ///
    ///<jira>BURT86747</jira>
    ///
	[XmlRoot("clock-get-timezone")]
	public class ClockGetTimezone : GaldaLor.NaApi<ClockGetTimezoneResult>
	{
		#region properties
		#endregion properties
	}

	[XmlRoot("results")]
	public partial class ClockGetTimezoneResult: ApiResult
	{
		private string TimezoneField;
		private string TimezoneUTCField;
		private string TimezoneVersionField;
		/// <summary>
		/// <para>
		/// "name" of the timezone.
		/// </para>
		///
		///
		///<p>Range: [..], ""
		///</p>
		/// </summary>
		[XmlElement("timezone")]
		public string Timezone
		{
			// Each Vserver can have its own zone. In a Vserver context only that Vserver's zone is
			// returned.
			get { return this.TimezoneField; }
			set { this.TimezoneField = value; }
		}
		/// <summary>
		/// <para>
		/// Local timezone in relation to UTC.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("timezone-UTC")]
		public string TimezoneUTC
		{
			// The element name is case-sensitive: "timezone-UTC", with capitals. The relation to
			// UTC arrives as text, not as a number.
			get { return this.TimezoneUTCField; }
			set { this.TimezoneUTCField = value; }
		}
		/// <summary>
		/// <para>
		/// The version of the timezone.cfg file
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("timezone-version")]
		public string TimezoneVersion
		{
			// The version of the timezone configuration file, kept as a string.
			get { return this.TimezoneVersionField; }
			set { this.TimezoneVersionField = value; }
		}
	}
}

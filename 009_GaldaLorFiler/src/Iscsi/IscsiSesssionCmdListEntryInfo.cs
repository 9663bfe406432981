using System;
using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following is not supported on cDOT filer.
	/// iSCSI session command list information
	/// </summary>
	[XmlRoot("iscsi-sesssion-cmd-list-entry-info")]
	public partial class IscsiSesssionCmdListEntryInfo : NaSerializable {
		private string CmdStateField;
		private Int64? CmdSubIdField;
		private string CmdTypeField;
	
		/// <summary>
		/// iSCSI command state <br>
		/// <BR><TABLE BORDER = '1'>
		/// <TR>
		/// <TH>Enum Value</TH>
		/// <TH>Description</TH>
		/// </TR>
		/// <TR>
		/// <TD>new</TD> <TD>New iSCSI command exists but has
		///  not yet been acted upon.</TD>
		/// </TR>
		/// <TR>
		/// <TD>pending</TD> <TD>The iSCSI command is pending
		/// recovery.</TD>
		/// </TR>
		/// </TABLE>
		/// <BR>
		/// </summary>
		[XmlElement("cmd-state")]
		public string CmdState {
			// Kept as a string, so a state other than the listed new and pending still
			// deserializes instead of failing.
			get { return this.CmdStateField; }
			set { this.CmdStateField = value; }
		}

		/// <summary>
		/// iSCSI sub command identifier
		/// </summary>
		[XmlElement("cmd-sub-id")]
		public Int64? CmdSubId {
			// Int64? is the same type as the long? used elsewhere. It stays unset when the element
			// is missing.
			get { return this.CmdSubIdField; }
			set { this.CmdSubIdField = value; }
		}

		/// <summary>
		/// iSCSI command type <br>
		/// <BR><TABLE BORDER = '1'>
		/// <TR>
		/// <TH>Enum Value</TH>
		/// <TH>Description</TH>
		/// </TR>
		/// <TR>
		/// <TD>iscsi-request</TD> <TD>Request from initiator</TD>
		/// </TR>
		/// <TR>
		/// <TD>iscsi-response</TD> <TD>Response from target
		/// </TD>
		/// </TR>
		/// </TABLE>
		/// <BR>
		/// </summary>
		[XmlElement("cmd-type")]
		public string CmdType {
			// Also a plain string. Expect iscsi-request or iscsi-response.
			get { return this.CmdTypeField; }
			set { this.CmdTypeField = value; }
		}
	}
}

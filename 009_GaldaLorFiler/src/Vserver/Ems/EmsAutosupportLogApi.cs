/*
 * Request object for an ems-autosupport-log call, whose eight members map to child elements of the
 * same names, paired through its generic base with a result type that declares nothing. None of
 * its nullable members has a Specified flag, so their setters store only the value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Ems
{
	[XmlRoot("ems-autosupport-log")]
	public partial class EmsAutosupportLog : NaApi<EmsAutosupportLogResult>
	{
		private string AppVersionField;
		/// <summary>
		/// Nullable bool with no Specified companion, so whether auto-support is written depends on
		/// the value alone, not on whether the setter ran.
		/// </summary>
		private Nullable<bool> AutoSupportField;
		private string CategoryField;
		private string ComputerNameField;
		private string EventDescriptionField;
		private Nullable<long> EventIdField;
		private string EventSourceField;
		private Nullable<long> LogLevelField;
		[XmlElement("app-version")]
		public string AppVersion 
		{
			get { return AppVersionField; }
			set { AppVersionField = value; }
		}
		
		[XmlElement("auto-support")]
		public Nullable<bool> AutoSupport 
		{
			get { return AutoSupportField; }
			set { AutoSupportField = value; }
		}
		
		[XmlElement("category")]
		public string Category 
		{
			get { return CategoryField; }
			set { CategoryField = value; }
		}
		
		[XmlElement("computer-name")]
		public string ComputerName 
		{
			get { return ComputerNameField; }
			set { ComputerNameField = value; }
		}
		
		[XmlElement("event-description")]
		public string EventDescription 
		{
			get { return EventDescriptionField; }
			set { EventDescriptionField = value; }
		}
		
		[XmlElement("event-id")]
		public Nullable<long> EventId 
		{
			get { return EventIdField; }
			set { EventIdField = value; }
		}
		
		[XmlElement("event-source")]
		public string EventSource 
		{
			get { return EventSourceField; }
			set { EventSourceField = value; }
		}
		
		[XmlElement("log-level")]
		public Nullable<long> LogLevel 
		{
			get { return LogLevelField; }
			set { LogLevelField = value; }
		}
	}
	
	/// <summary>
	/// Declares no members, so only what the ApiResult base holds is read from the response; it
	/// still fills the request's generic parameter.
	/// </summary>
	[XmlRoot("results")]
	public class EmsAutosupportLogResult : ApiResult
	{
	}
}

/*
 * Serializable snapmirror-schedule-info record with source and destination location strings,
 * schedule fields, transfer settings and an optional nested SnapmirrorError. The schedule fields
 * are strings passed through as text. The three optional settings carry Specified flags that
 * XmlSerializer checks before writing them, and each setter raises its flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapmirror-schedule-info")]
	public partial class SnapmirrorScheduleInfo : NaSerializable
	{
		/// <summary>
		/// Days of month, days of week, hours and minutes stay unparsed strings. Whatever text each
		/// element holds is kept verbatim and is never validated or interpreted here.
		/// </summary>
		private string DaysOfMonthField;
		private string DaysOfWeekField;
		private string DestinationLocationField;
		private string HoursField;
		private Nullable<bool> IsCompressedField;
		/// <summary>
		/// Becomes true through the IsCompressed setter or when deserialization finds
		/// is-compressed; resetting it requires writing the field directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressedSpecified;
		private Nullable<long> MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private string MinutesField;
		/// <summary>
		/// A nested object, not a flag; it is null when the snapmirror-error element is absent.
		/// </summary>
		private GaldaLor.Filer.Snapmirror.SnapmirrorError SnapmirrorErrorField;
		private string SourceLocationField;
		private Nullable<long> TcpWindowSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
		
		[global::System.Xml.Serialization.XmlElementAttribute("days-of-month")]
		public string DaysOfMonth
		{
			get { return this.DaysOfMonthField; }
			set { this.DaysOfMonthField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("days-of-week")]
		public string DaysOfWeek
		{
			get { return this.DaysOfWeekField; }
			set { this.DaysOfWeekField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("destination-location")]
		public string DestinationLocation
		{
			get { return this.DestinationLocationField; }
			set { this.DestinationLocationField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("hours")]
		public string Hours
		{
			get { return this.HoursField; }
			set { this.HoursField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("is-compressed")]
		public Nullable<bool> IsCompressed	
		{
			get { return this.IsCompressedField; }
			set { this.IsCompressedField = value; this.IsCompressedSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
		public Nullable<long> MaxTransferRate	
		{
			get { return this.MaxTransferRateField; }
			// A null assignment still raises MaxTransferRateSpecified, so clear the flag directly
			// to drop the element again.
			set { this.MaxTransferRateField = value; this.MaxTransferRateSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("minutes")]
		public string Minutes
		{
			get { return this.MinutesField; }
			set { this.MinutesField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("snapmirror-error")]
		public GaldaLor.Filer.Snapmirror.SnapmirrorError SnapmirrorError
		{
			get { return this.SnapmirrorErrorField; }
			set { this.SnapmirrorErrorField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("source-location")]
		public string SourceLocation
		{
			get { return this.SourceLocationField; }
			set { this.SourceLocationField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("tcp-window-size")]
		public Nullable<long> TcpWindowSize	
		{
			get { return this.TcpWindowSizeField; }
			// Same pattern as MaxTransferRate: the setter raises TcpWindowSizeSpecified on every
			// assignment.
			set { this.TcpWindowSizeField = value; this.TcpWindowSizeSpecified = true; }
		}
	}
}

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///This elements represents the information about all of the errors associated with a specific storage shelf.
	///</summary>
	[XmlRoot("storage-shelf-error-show-info")]
	public class StorageShelfErrorShowInfo : NaSerializable
	{
        
        private string ComponentLocationField;
        private string CorrectiveActionField;
        /// <summary>
        /// ErrorCount is a string, so parse it before doing arithmetic or sorting. Sorted as text,
        /// 10 comes before 9.
        /// </summary>
        private string ErrorCountField;
        private string ErrorIdField;
        /// <summary>
        /// Severity, id and type are plain strings with no fixed value set on this side.
        /// </summary>
        private string ErrorSeverityField;
        private string ErrorTextField;
        private string ErrorTypeField;
        private string SerialNumberField;
        private string ShelfComponentField;
        private string ShelfNameField;
        private string ShelfUidField;
		
		/// <summary>
		///The shelf error component location.
		///</summary>
		[XmlElement("component-location")]
		public string ComponentLocation
		{
            get { return this.ComponentLocationField; }
            set { this.ComponentLocationField = value; }
		}
		
		/// <summary>
		///The corrective action for this shelf error.
		///</summary>
		[XmlElement("corrective-action")]
		public string CorrectiveAction
		{
            get { return this.CorrectiveActionField; }
            set { this.CorrectiveActionField = value; }
		}
		
		/// <summary>
		///The shelf error count.
		///</summary>
		[XmlElement("error-count")]
		public string ErrorCount
		{
            get { return this.ErrorCountField; }
            set { this.ErrorCountField = value; }
		}
		
		/// <summary>
		///The shelf error id.
		///</summary>
		[XmlElement("error-id")]
		public string ErrorId
		{
            get { return this.ErrorIdField; }
            set { this.ErrorIdField = value; }
		}
		
		/// <summary>
		///The shelf error severity type.
		///</summary>
		[XmlElement("error-severity")]
		public string ErrorSeverity
		{
            get { return this.ErrorSeverityField; }
            set { this.ErrorSeverityField = value; }
		}
		
		/// <summary>
		///The shelf error textual description.
		///</summary>
		[XmlElement("error-text")]
		public string ErrorText
		{
            get { return this.ErrorTextField; }
            set { this.ErrorTextField = value; }
		}
		
		/// <summary>
		///The shelf error type.
		///</summary>
		[XmlElement("error-type")]
		public string ErrorType
		{
            get { return this.ErrorTypeField; }
            set { this.ErrorTypeField = value; }
		}
		
		/// <summary>
		///The shelf serial number.
		///</summary>
		[XmlElement("serial-number")]
		public string SerialNumber
		{
            get { return this.SerialNumberField; }
            set { this.SerialNumberField = value; }
		}
		
		/// <summary>
		///The shelf component that is experiencing the shelf error.
		///</summary>
		[XmlElement("shelf-component")]
		public string ShelfComponent
		{
            get { return this.ShelfComponentField; }
            set { this.ShelfComponentField = value; }
		}
		
		/// <summary>
		///The shelf name.
		///</summary>
		[XmlElement("shelf-name")]
		public string ShelfName
		{
            get { return this.ShelfNameField; }
            set { this.ShelfNameField = value; }
		}
		
		/// <summary>
		///The shelf universally unique identifier (UUID).
		///</summary>
		[XmlElement("shelf-uid")]
		public string ShelfUid
		{
            get { return this.ShelfUidField; }
            set { this.ShelfUidField = value; }
		}
	}

}

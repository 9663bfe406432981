/*
 * Maps the diagnosis-status element to a single string status that XmlSerializer reads and writes,
 * and omits while it is null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("diagnosis-status")]
	public partial class DiagnosisStatus : GaldaLor.NaSerializable
	{
        private string StatusField;
        [System.Xml.Serialization.XmlElementAttribute("status")]
    	public string Status {
        	get {
            	return this.StatusField;
        	}
        	set {
            	this.StatusField = value;
        	}
    	}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiagnosisStatus() { }
		#endregion
	}
}

namespace GaldaLor.Filer.Cluster.Volume
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Volume autobalance attributes
	///</summary>
	[XmlRoot("volume-autobalance-attributes")]
	public partial class VolumeAutobalanceAttributes : NaSerializable
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutobalanceEligibleSpecified;
        
        private bool? IsAutobalanceEligibleField;
		
		/// <summary>
		///Indicates whether the volume is eligible for any autobalance operation.
		///</summary>
		[XmlElement("is-autobalance-eligible")]
		public bool? IsAutobalanceEligible
		{
            get { return this.IsAutobalanceEligibleField; }
            // The setter also sets IsAutobalanceEligibleSpecified, so the element is serialized
            // only after an assignment, null included.
            set { this.IsAutobalanceEligibleField = value; this.IsAutobalanceEligibleSpecified = true;}
		}
	}

}

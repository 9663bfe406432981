namespace GaldaLor.Filer.Cluster.Snapshot {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Information to uniquely identify a snapshot owner. This is the value used by client to set an 'owner' for snapshots to prevent their deletion 
    ///while in use.
    ///<para>Attributes: Non-creatable, Non-modifiable</para>
    ///</summary>
    [XmlRoot("snapshot-owner")]
    public partial class SnapshotOwner : NaSerializable {
        private string OwnerField;
        /// <summary>
        ///Owner information.
        ///</summary>
        [XmlElement("owner")]
        public string Owner {
            // The class is marked non-creatable and non-modifiable, yet the setter is public.
            // XmlSerializer needs a public setter to fill the property from a reply.
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
    }
}

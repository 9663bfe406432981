/*
 * Builds a snapmirror-release request that identifies a relationship either by source and
 * destination vserver, volume and location strings or by a relationship id, plus an optional
 * nullable boolean. The reply class reads only a result-operation-id from the results element. By
 * default XmlSerializer ignores any other elements the server sends rather than raising an error.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapmirror {
    [XmlRoot("snapmirror-release")]
    public partial class SnapmirrorRelease : NaApi<SnapmirrorReleaseResult>
    {
        /// <summary>
        /// Location strings are sent as given; their combined system and path form is not split or
        /// checked here.
        /// </summary>
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// The relationship id is a string, so its text is sent exactly as given. It is not parsed
        /// as a Guid or checked against the location fields, and setting both forms of
        /// identification sends both.
        /// </summary>
        private string RelationshipIdField;
        /// <summary>
        /// This field is tri-state. Null with the flag false leaves relationship-info-only out,
        /// while true or false, once assigned, is written as the XML boolean true or false.
        /// </summary>
        private global::System.Nullable<bool> RelationshipInfoOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelationshipInfoOnlySpecified;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// destination system,path
        /// </summary>
        [XmlElement("destination-location")]
        
        
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <summary>
        /// destination FlexVol volume name
        /// </summary>
        [XmlElement("destination-volume")]
        
        
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
        /// <summary>
        /// destination vserver
        /// </summary>
        [XmlElement("destination-vserver")]
        
        
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <summary>
        /// SnapMirror assigned relationship UUID on a 32-bi
        /// </summary>
        [XmlElement("relationship-id")]
        
        
        public string RelationshipId {
            get {
                return this.RelationshipIdField;
            }
            set {
                this.RelationshipIdField = value;
            }
        }
        
        /// <summary>
        /// If specified and is set to true, the command fai
        /// </summary>
        [XmlElement("relationship-info-only")]
        
        
        public global::System.Nullable<bool> RelationshipInfoOnly {
            get {
                return this.RelationshipInfoOnlyField;
            }
            set {
                this.RelationshipInfoOnlyField = value;
                // Raising the flag here is what makes the element appear. For example,
                // RelationshipInfoOnly = false still sends relationship-info-only with false,
                // which differs from never setting it.
                this.RelationshipInfoOnlySpecified = true;
            }
        }
        
        /// <summary>
        /// source filer name,path
        /// </summary>
        [XmlElement("source-location")]
        
        
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <summary>
        /// source FlexVol volume
        /// </summary>
        [XmlElement("source-volume")]
        
        
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
        /// <summary>
        /// source vserver
        /// </summary>
        [XmlElement("source-vserver")]
        
        
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
    
    /// <summary>
    /// Strictly speaking, SnapMirror Release is asynchro
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorReleaseResult : ApiResult
    {
        /// <summary>
        /// Only the operation id is modelled, so no status, error or job id from the reply is
        /// available on this type beyond what ApiResult provides.
        /// </summary>
        private string ResultOperationIdField;
        /// <summary>
        /// Contains a unique identifier used to identify th
        /// </summary>
        [XmlElement("result-operation-id")]
        
        
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }
    }
}

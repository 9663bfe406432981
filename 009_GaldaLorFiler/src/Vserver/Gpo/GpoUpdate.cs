namespace GaldaLor.Filer.Vserver.Gpo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Update GPO. If there no GPO's on the storage system found, no error
    ///is returned.
    ///</summary>
    [XmlRoot("gpo-update")]
    public partial class GpoUpdate : NaApi<GpoUpdateResult> {
        private bool? ForceReapplyAllSettingsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceReapplyAllSettingsSpecified;
        
        /// <summary>
        ///Specifies whether to forcefully re-apply all the settings
        ///with this latest "gpupdate." In default mode, during gpupdate,
        ///the settings are applied only if there is a change.
        ///</summary>
        [XmlElement("force-reapply-all-settings")]
        public bool? ForceReapplyAllSettings {
            get {
                return this.ForceReapplyAllSettingsField;
            }
            set {
                // Every assignment, including null, marks the field as specified, and nothing here
                // clears that mark. To keep the default, where settings are applied only when they
                // changed, don't assign the property at all.
                this.ForceReapplyAllSettingsField = value;
                this.ForceReapplyAllSettingsSpecified = true;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>gpo-update</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class GpoUpdateResult : ApiResult {
    }
}

namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Mounts the volume in the Vserver namespace.
    /// </summary>
    [XmlRoot("volume-mount")]
    public partial class VolumeMount : NaApi<VolumeMountResult>
    {
        
        /// <summary>
        /// <para>
        /// If true and the volume has a junction path specified, the
        /// junction-path
        /// will be activated when the volume is mounted.
        /// </para>
        /// </summary>
        [XmlElement("activate-junction")]
        public bool? ActivateJunction
        {
            // Takes effect only if the volume has a junction path. True with no path set has
            // nothing to activate.
            get { return ActivateJunctionField; }
            set 
            { 
                ActivateJunctionField = value;
                ActivateJunctionSpecified = true;
            }
        }
        protected bool? ActivateJunctionField;
        /// <summary>
        /// Indicates whether the
        /// ActivateJunction element is specified in the instance XML.
        /// <para>
        /// If true and the volume has a junction path specified, the
        /// junction-path
        /// will be activated when the volume is mounted.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ActivateJunctionSpecified;
        
        /// <summary>
        /// <para>
        /// When set to true, then a Vserver administrator is allowed
        /// to change the export policy associated with this volume,
        /// even in the presence of
        /// an existing export policy on the parent volume. If this flag is false
        /// then a Vserver administrator is not allowed to change the export
        /// policy associated with this volume if another already exists
        /// on the parent volume.
        /// </para>
        /// </summary>
        [XmlElement("export-policy-override")]
        public bool? ExportPolicyOverride
        {
            // With true, a Vserver administrator may change this volume's export policy even when
            // the parent volume already has one. With false, that change is blocked whenever the
            // parent has a policy.
            get { return ExportPolicyOverrideField; }
            set 
            { 
                ExportPolicyOverrideField = value;
                // Raised even for null. Clear ExportPolicyOverrideSpecified to leave the option
                // out.
                ExportPolicyOverrideSpecified = true;
            }
        }
        protected bool? ExportPolicyOverrideField;
        /// <summary>
        /// Indicates whether the
        /// ExportPolicyOverride element is specified in the instance XML.
        /// <para>
        /// When set to true, then a Vserver administrator is allowed
        /// to change the export policy associated with this volume,
        /// even in the presence of
        /// an existing export policy on the parent volume. If this flag is false
        /// then a Vserver administrator is not allowed to change the export
        /// policy associated with this volume if another already exists
        /// on the parent volume.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ExportPolicyOverrideSpecified;
        
        /// <summary>
        /// <para>
        /// Junction point to mount volume at.
        /// </para>
        /// </summary>
        [XmlElement("junction-path")]
        public string JunctionPath
        {
            // Junction point in the Vserver namespace where the volume is mounted. A null value
            // omits the element.
            get { return JunctionPathField; }
            set { JunctionPathField = value; }
        }
        protected string JunctionPathField;
        
        /// <summary>
        /// volume-name of type VolumeNameType.
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // Plain string with no Specified flag, so null omits the element.
            get { return VolumeNameField; }
            set { VolumeNameField = value; }
        }
        protected string VolumeNameField;
    }
}

namespace GaldaLor.Filer.Igroup {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Adds one or more initiators to an initiator group.  By default,
    /// this API only allows the addition of initiators of the same type
    /// (either all of them are NDMP, SAN or iSCSI) as other existing
    /// initiators in the group.  This is to prevent behavior such as a
    /// data-controlling initiator (SAN or iSCSI) that could potentially
    /// modify data when a backup application (NDMP) should only be able to
    /// read it.  In particular, if the initiator group already contains
    /// initiators, then the type of initiator (NDMP or not NDMP) to be
    /// added to the group must match that of the existing ones.  If you are
    /// sure that you want to bypass this check and allow this behavior to
    /// occur, use the 'force' option.  Initiator groups can contain FC-SAN
    /// initiators, iSCSI initiators, and FC and NDMP initiators simultaneously.
    /// 
    /// </summary>
    [XmlRoot("igroup-add")]
    public class IgroupAdd : NaApi<IgroupAddResult> {
        /// <summary>
        /// If supplied, disables the type mismatch check when adding to an
        /// existing initiator group.
        /// 
        /// </summary>
        private bool? force;

        /// <summary>
        /// The setter below raises this flag. XmlSerializer writes the force element only while the
        /// flag is true, so a request that never touches Force leaves the type-mismatch check in
        /// place.
        /// </summary>
        [XmlIgnore]
        public bool ForceSpecified;

        [XmlElement("force")]
        public bool? Force {
            get {
                return this.force;
            }
            set {
                this.force = value;
                // The flag stays true even when null is assigned. To drop force from the request
                // again, clear ForceSpecified itself.
                ForceSpecified = true;
            }
        }

        /// <summary>
        /// The initiator(s) to be added to the initiator group.  Can either
        /// be a WWPN ("Port Name"), a FC-SAN host name, or an iSCSI node name.
        /// 
        /// 
        /// </summary>
        private string initiator;

        /// <summary>
        /// This is a single string element per request. Null leaves the initiator element out of
        /// the XML.
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator {
            get {
                return this.initiator;
            }
            set {
                this.initiator = value;
            }
        }

        /// <summary>
        /// The name of the initiator group to which initiator(s) should be
        /// added.
        /// 
        /// </summary>
        private string initiatorGroupName;

        /// <summary>
        /// Names the existing group that receives the initiator. Null omits the element.
        /// </summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.initiatorGroupName;
            }
            set {
                this.initiatorGroupName = value;
            }
        }
    }
}

/*
 * Maps the cifs-home-directory XML element onto a class that XmlSerializer can read and write. It
 * holds two optional admin and public access flags and a vserver name. Each flag's setter also
 * raises its Specified companion. A value assigned in code is therefore marked for output, and the
 * serializer raises the same companion when it reads the element from a reply.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("cifs-home-directory")]
    public partial class CifsHomeDirectory : GaldaLor.NaSerializable
    {
        private bool? IsHomeDirsAccessForAdminEnabledField;
        /// <summary>
        /// XmlSerializer pairs this flag with IsHomeDirsAccessForAdminEnabled by its name. While
        /// the flag is false, the element is left out of the output. The property setter turns it
        /// on, even when null is assigned. Nothing in this class turns it off again, so clear it
        /// directly to drop the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeDirsAccessForAdminEnabledSpecified;
        private bool? IsHomeDirsAccessForPublicEnabledField;
        /// <summary>
        /// Works the same way as the admin companion, but for
        /// is-home-dirs-access-for-public-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHomeDirsAccessForPublicEnabledSpecified;
        /// <summary>
        /// Plain string with no companion flag. XmlSerializer omits the vserver element while this
        /// is null.
        /// </summary>
        private string VserverField;

        [System.Xml.Serialization.XmlElementAttribute("is-home-dirs-access-for-admin-enabled")]
        public bool? IsHomeDirsAccessForAdminEnabled {
            get {
                return this.IsHomeDirsAccessForAdminEnabledField;
            }
            set {
                this.IsHomeDirsAccessForAdminEnabledField = value;
                this.IsHomeDirsAccessForAdminEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-home-dirs-access-for-public-enabled")]
        public bool? IsHomeDirsAccessForPublicEnabled {
            get {
                return this.IsHomeDirsAccessForPublicEnabledField;
            }
            set {
                this.IsHomeDirsAccessForPublicEnabledField = value;
                this.IsHomeDirsAccessForPublicEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public CifsHomeDirectory() { }
        #endregion
    }
}

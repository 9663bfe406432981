/*
 * Describes one Vserver peer transition record serialized under "vserver-peer-transition-info": a
 * list of local LIF names, the local Vserver, a multi-path address and a source filer name. The
 * properties only store and return their fields. VserverPeerTransitionGetIter uses this same type
 * for the records it returns and to shape its query and desired-attributes inputs.
 */
namespace GaldaLor.Filer.Cluster.VserverPeerTransition
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-peer-transition-info")]
    public partial class VserverPeerTransitionInfo : NaSerializable
    {
        /// <summary>
        /// Serialized as a "local-lifs" wrapper with one "lif-name" child per entry. A null array
        /// omits the wrapper, while an empty array writes the wrapper with no children.
        /// </summary>
        private string[] LocalLifsField;
        private string LocalVserverField;
        private string MultiPathAddressField;
        private string SrcFilerNameField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, required, unbounded</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("local-lifs")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("lif-name")]
        public string[] LocalLifs
        {
            get
            {
                return this.LocalLifsField;
            }
            set
            {
                // Keeps the caller's array reference rather than a copy, so changing that array
                // later changes what this object serializes.
                this.LocalLifsField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("local-vserver")]
        public string LocalVserver
        {
            get
            {
                return this.LocalVserverField;
            }
            set
            {
                this.LocalVserverField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("multi-path-address")]
        public string MultiPathAddress
        {
            get
            {
                // Returned as plain text, with no address parsing done here.
                return this.MultiPathAddressField;
            }
            set
            {
                this.MultiPathAddressField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("src-filer-name")]
        public string SrcFilerName
        {
            get
            {
                return this.SrcFilerNameField;
            }
            set
            {
                this.SrcFilerNameField = value;
            }
        }
    }
}

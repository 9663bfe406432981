using System;

namespace GaldaLor.Filer.Vserver.Cifs
{
    using System = global::System;
    /// <summary>
    ///<para>Create a character mapping. Mappings are used to map
    ///characters illegal on the client to characters which are legal to
    ///service clients.</para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-character-mapping-create")]
    public partial class CifsCharacterMappingCreate : NaApi<CifsCharacterMappingCreateResult>
    {
        private string[] MappingField;
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string VolumeField;
        /// <summary>
        ///<para>Character mapping requests. Each request is a Unicode character and
        ///its decimal value seperated by a '/'.
        ///The first Unicode character
        ///is the character to be mapped, and the second is the character which
        ///will be substituted.</para>
        ///</summary>
        [System.Xml.Serialization.XmlArrayAttribute("mapping")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] Mapping
        {
            get
            {
                // Each entry becomes a <string> item inside <mapping>, in array order. A null
                // array omits the wrapper; an empty array writes it empty.
                return this.MappingField;
            }
            set
            {
                this.MappingField = value;
            }
        }

        /// <summary>
        ///<para>Set if attributes from the new mapping table entry will be
        ///returned as output.
        /// </para>
        ///<para>Properties: bool, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public System.Nullable<bool> ReturnRecord
        {
            get
            {
                return this.ReturnRecordField;
            }
            set
            {
                this.ReturnRecordField = value;
                // Raised on any assignment. Set ReturnRecord to true to have Result filled in the
                // response.
                this.ReturnRecordSpecified = true;
            }
        }

        /// <summary>
        ///<para>The name of the volume to store the character mapping file. If this
        ///element is omitted then the node root volume will be used.
        /// </para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                // A null value omits the volume element.
                this.VolumeField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsCharacterMappingCreateResult : ApiResult
    {
        private GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping ResultField;
        /// <summary>
        ///<para>This element will be present if <return-record> was requested.
        ///Attributes belonging to the new character mapping table entry.</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping Result
        {
            get
            {
                // Null unless ReturnRecord was sent as true and the response carried a result
                // element.
                return this.ResultField;
            }
            set
            {
                this.ResultField = value;
            }
        }
    }
}

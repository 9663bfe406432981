namespace GaldaLor.Filer.Ses
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

namespace GaldaLor.Filer.Portset
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

namespace GaldaLor.Filer.Radius
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

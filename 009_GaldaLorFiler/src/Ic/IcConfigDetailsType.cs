namespace GaldaLor.Filer.Ic
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

namespace GaldaLor.Filer.Net
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

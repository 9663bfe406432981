namespace GaldaLor.Filer.Igroup
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

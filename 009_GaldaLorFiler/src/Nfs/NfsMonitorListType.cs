namespace GaldaLor.Filer.Nfs
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

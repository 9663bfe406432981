namespace GaldaLor.Filer.Perf
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

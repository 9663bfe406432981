namespace GaldaLor.Filer.Quota
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

namespace GaldaLor.Filer.Priority
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

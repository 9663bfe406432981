namespace GaldaLor.Filer.Qtree
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

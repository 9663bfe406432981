namespace GaldaLor.Filer.Iscsi
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

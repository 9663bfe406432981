namespace GaldaLor.Filer.Lun
{
    using GaldaLor;
    using System.Xml.Serialization;
    using GaldaLor.Generator;
}

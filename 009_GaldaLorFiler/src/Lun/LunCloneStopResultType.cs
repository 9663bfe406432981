namespace GaldaLor.Filer.Lun
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

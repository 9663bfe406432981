namespace GaldaLor.Filer.Iscsi
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

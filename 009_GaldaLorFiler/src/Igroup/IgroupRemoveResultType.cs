namespace GaldaLor.Filer.Igroup
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

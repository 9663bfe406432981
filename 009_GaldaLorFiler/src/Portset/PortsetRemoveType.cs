namespace GaldaLor.Filer.Portset
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

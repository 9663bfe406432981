namespace GaldaLor.Filer.Nfs
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

namespace GaldaLor.Filer.Quota
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

namespace GaldaLor.Filer.Net
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

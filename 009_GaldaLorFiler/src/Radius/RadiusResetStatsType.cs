namespace GaldaLor.Filer.Radius
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

namespace GaldaLor.Filer.Ic
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

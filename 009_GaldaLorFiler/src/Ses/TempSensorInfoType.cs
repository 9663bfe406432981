namespace GaldaLor.Filer.Ses
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

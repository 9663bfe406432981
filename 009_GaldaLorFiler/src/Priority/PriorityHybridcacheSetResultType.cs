namespace GaldaLor.Filer.Priority
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

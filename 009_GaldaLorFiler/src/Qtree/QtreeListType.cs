namespace GaldaLor.Filer.Qtree
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

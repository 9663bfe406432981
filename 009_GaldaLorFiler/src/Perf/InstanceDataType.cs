namespace GaldaLor.Filer.Perf
{
    using GaldaLor;
    using global::System.Xml.Serialization;
}

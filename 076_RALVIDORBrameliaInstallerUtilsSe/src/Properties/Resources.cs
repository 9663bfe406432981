using System.IO;

namespace RALVIDOR.Flowster.InstallerUtilsService.Properties
{
    /// <summary>
    /// The installer utilities' embedded resources (the Resources.resx of the first commit is
    /// missing): the stylesheet parts the theme migrations append and the images stored with new
    /// portals. The parts 017's migrations append too are 017's files, embedded here by link; the
    /// others are under Properties/Resources. Each is embedded under its own name.
    /// </summary>
    internal static class Resources
    {
        internal static string CssAppend53Root => Text("CssAppend53Root.css");
        internal static string CssAppend51152Classes => Text("CssAppend51152Classes.css");
        internal static string CssAppend5253Classes => Text("CssAppend5253Classes.css");
        internal static string CssAppend53MediaMin768 => Text("CssAppend53MediaMin768.css");
        internal static string CssAppend53MediaMin768NoCondition => Text("CssAppend53MediaMin768NoCondition.css");
        internal static string CssAppend53MediaMax767 => Text("CssAppend53MediaMax767.css");
        internal static string CssAppend54 => Text("CssAppend54.css");
        internal static byte[] Icon_FS_Portal => Bytes("Icon_FS_Portal.png");
        internal static byte[] Icon_FS_WebApps => Bytes("Icon_FS_WebApps.png");

        static Stream Open(string name) => typeof(Resources).Assembly.GetManifestResourceStream("RALVIDOR.Flowster.InstallerUtilsService.Properties.Resources." + name);

        static string Text(string name)
        {
            using (var reader = new StreamReader(Open(name)))
                return reader.ReadToEnd();
        }

        static byte[] Bytes(string name)
        {
            using (var stream = Open(name))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}

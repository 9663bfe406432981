using System.IO;
using System.Reflection;

namespace ELVONEX.DataAccess.Properties
{
    /// <summary>
    /// The data access's embedded resources (the Resources.resx of the first commit is missing):
    /// SQL run on a new tenant database, the stylesheet parts the theme migrations append, the
    /// default permission and the images stored with providers and portals. Each is a file under
    /// Properties/Resources embedded under its own name.
    /// </summary>
    internal static class Resources
    {
        internal static string FK_WF_Schedule_Scheduler_Daily => Text("FK_WF_Schedule_Scheduler_Daily.sql");
        internal static string FK_WF_Schedule_Scheduler_Hourly => Text("FK_WF_Schedule_Scheduler_Hourly.sql");
        internal static string FK_WF_Schedule_Scheduler_Minutely => Text("FK_WF_Schedule_Scheduler_Minutely.sql");
        internal static string FK_WF_Schedule_Scheduler_Monthly => Text("FK_WF_Schedule_Scheduler_Monthly.sql");
        internal static string FK_WF_Schedule_Scheduler_Weekly => Text("FK_WF_Schedule_Scheduler_Weekly.sql");
        internal static string FK_WF_Schedule_Scheduler_Yearly => Text("FK_WF_Schedule_Scheduler_Yearly.sql");
        internal static string NotifiedSequentialUser => Text("NotifiedSequentialUser.sql");
        internal static string CssAppend53Root => Text("CssAppend53Root.css");
        internal static string CssAppend51152Classes => Text("CssAppend51152Classes.css");
        internal static string CssAppend5253Classes => Text("CssAppend5253Classes.css");
        internal static string CssAppend53MediaMin768 => Text("CssAppend53MediaMin768.css");
        internal static string CssAppend53MediaMin768NoCondition => Text("CssAppend53MediaMin768NoCondition.css");
        internal static string CssAppend53MediaMax767 => Text("CssAppend53MediaMax767.css");
        internal static string defaultPermissionXml => Text("defaultPermissionXml.xml");
        internal static byte[] flowsterSolutionsIcon => Bytes("flowsterSolutionsIcon.png");
        internal static byte[] Icon_FS_Portal => Bytes("Icon_FS_Portal.png");
        internal static byte[] logo_512x512 => Bytes("logo_512x512.png");

        static Stream Open(string name) => typeof(Resources).Assembly.GetManifestResourceStream("ELVONEX.DataAccess.Properties.Resources." + name);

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

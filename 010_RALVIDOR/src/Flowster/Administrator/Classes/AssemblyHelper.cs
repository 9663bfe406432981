using System;
using System.IO;
using System.Reflection;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>Build facts of an assembly file.</summary>
    internal static class AssemblyHelper
    {
        /// <summary>The link time stamped in the assembly's PE header, in local time.</summary>
        public static DateTime GetLinkerTime(Assembly assembly)
        {
            const int peHeaderOffset = 60;
            const int linkerTimestampOffset = 8;
            byte[] buffer = new byte[2048];
            using (var stream = new FileStream(assembly.Location, FileMode.Open, FileAccess.Read))
            {
                stream.Read(buffer, 0, buffer.Length);
            }
            int peHeader = BitConverter.ToInt32(buffer, peHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(buffer, peHeader + linkerTimestampOffset);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(secondsSince1970).ToLocalTime();
        }
    }
}

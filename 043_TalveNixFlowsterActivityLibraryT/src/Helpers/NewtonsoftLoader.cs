/*
 * On construction, adds an AppDomain AssemblyResolve handler that loads Newtonsoft.Json from
 * version folders next to the executing assembly. The runtime calls it only when normal binding
 * fails. Requests for version 10 or 11 load the v11 copy and version 9 loads the v9 copy. Any
 * other name returns null, and the runtime then reports its usual load failure. Each new instance
 * adds one more handler.
 */
namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities.Helpers
{
    using System;
    using System.Reflection;
    using System.IO;

    public class NewtonsoftLoader
    {
        public NewtonsoftLoader()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            //This handler is called only when the common language runtime tries to bind to the assembly and fails.
            string strName = args.Name;

            // CodeBase is a file URI, so it is passed through Uri.LocalPath to get the folder of
            // this assembly as a normal path.
            string exePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            DirectoryInfo dir = new DirectoryInfo(exePath);

            Assembly MyAssembly = null;
            // Any load error is swallowed, so a failed load returns null just like a name that
            // does not match.
            try
            {
                if (strName.StartsWith("Newtonsoft.Json, Version=10") || strName.StartsWith("Newtonsoft.Json, Version=11"))
                {
                    MyAssembly = Assembly.LoadFrom(Path.Combine(dir.FullName, @"References\Newtonsoft\v11", "Newtonsoft.Json.dll"));
                }
                else if (strName.StartsWith("Newtonsoft.Json, Version=9"))
                {
                    MyAssembly = Assembly.LoadFrom(Path.Combine(dir.FullName, @"References\Newtonsoft\v9", "Newtonsoft.Json.dll"));
                }
            }
            catch (Exception)
            {
            }

            return MyAssembly;
        }
    }
}

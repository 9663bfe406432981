namespace TalveNix.Flowster.ActivityLibrary.GitHub.Helpers
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Resolves failed Newtonsoft.Json binds by loading a bundled copy (References\Newtonsoft\v9 or
    /// v11 beside this library) chosen from the requested major version, as the Twilio library's
    /// loader does.
    /// </summary>
    public class NewtonsoftLoader
    {
        public NewtonsoftLoader()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string folder = null;
            if (args.Name.StartsWith("Newtonsoft.Json, Version=10") || args.Name.StartsWith("Newtonsoft.Json, Version=11"))
                folder = "v11";
            else if (args.Name.StartsWith("Newtonsoft.Json, Version=9"))
                folder = "v9";
            if (folder == null)
                return null;

            string dir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            try
            {
                return Assembly.LoadFrom(Path.Combine(dir, "References", "Newtonsoft", folder, "Newtonsoft.Json.dll"));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

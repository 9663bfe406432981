using System;
using Microsoft.Extensions.Configuration;


namespace RALVIDOR.WebApps.Classes
{
    /// <summary>
    /// Mirrors the WebAppsConfig section, though Communication reads APIUrl from configuration as a
    /// string.
    /// </summary>
    public class WebAppsConfig
    {
        public string ApplicationName { get; set; }
        public Int32 APIUrl { get; set; }
        

    }
    
    

}

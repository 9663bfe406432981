/*
 * Holds two settings: an application name string and an APIUrl property typed as int.
 */
namespace NorreLor.RestApi
{
    public class WebAppsConfig
    {
        public string ApplicationName { get; set; }
        public int APIUrl { get; set; }
    }
}

/*
 * Loads appsettings.json from the application's base directory once, in the static constructor,
 * and gives every caller the built configuration through AppSetting.
 */
using Microsoft.Extensions.Configuration;
using System;

namespace Custom
{
    static class ConfigurationManager
    {
        public static IConfiguration AppSetting { get; }
        static ConfigurationManager()
        {
            var applicationPath = AppDomain.CurrentDomain.BaseDirectory;

            AppSetting = new ConfigurationBuilder()
                .SetBasePath(applicationPath)
                .AddJsonFile("appsettings.json")
                .Build();
        }
    }
}

using System;
using Microsoft.Extensions.Configuration;

namespace Custom
{
    internal static class ConfigurationManager
    {
        public static IConfiguration AppSetting { get; }

        /// <summary>
        /// Runs once, on first access. appsettings.json is required and read from the executable's
        /// directory (with the "flowster_" environment variables over it), which can differ from the working directory.
        /// </summary>
        static ConfigurationManager()
        {
            var basePath = AppDomain.CurrentDomain.BaseDirectory;

            AppSetting = new ConfigurationBuilder().SetBasePath(basePath)
                     .AddJsonFile("appsettings.json")
                     // As Program reads it: "flowster_" variables override appsettings.json.
                     .AddEnvironmentVariables(prefix: "flowster_")
                     .Build();
        }
    }
}

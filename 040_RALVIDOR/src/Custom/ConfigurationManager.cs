/*
 * Builds configuration once from appsettings.json in the application's base directory and exposes
 * it as a static read-only property.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using Microsoft.Extensions.Configuration;
using System.Security.Cryptography;

namespace Custom
{
    internal static class ConfigurationManager
    {
        public static IConfiguration AppSetting { get; }
        static ConfigurationManager()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory; 
            AppSetting = new ConfigurationBuilder()
                    .SetBasePath(path)
                    .AddJsonFile("appsettings.json")
                    .Build();
        }
    }
}

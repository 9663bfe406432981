using System;
using MySql.Data.MySqlClient;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>
    /// The servers services-setup.sh starts on this machine; environment variables point the tests
    /// elsewhere.
    /// </summary>
    internal static class Servers
    {
        public static readonly NpgsqlConnectionStringBuilder Postgres = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB") ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres");

        public static readonly MySqlConnectionStringBuilder MySql = new MySqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("FLOWSTER_TEST_MYSQL") ?? "Server=127.0.0.1;Port=3306;User Id=flowster;Password=flowster");

        public static readonly int MqttPort = int.Parse(Environment.GetEnvironmentVariable("FLOWSTER_TEST_MQTT_PORT") ?? "1883");

        /// <summary>A password as the designer stores it (TripleDES with the activities' key).</summary>
        public static string Encrypted(string password)
        {
            return Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
        }

        public static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}

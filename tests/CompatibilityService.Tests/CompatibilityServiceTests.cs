using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace CompatibilityService.Tests
{
    [Collection("CompatibilityService")]
    public class CompatibilityServiceTests
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        private readonly CompatibilityServiceFixture _service;

        public CompatibilityServiceTests(CompatibilityServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public void SqlDataSourceReturnsTheRowsOfTheDatabase()
        {
            var table = "compat_source_" + Guid.NewGuid().ToString("N");
            using (var connection = new NpgsqlConnection(ServerConnection))
            {
                connection.Open();
                new NpgsqlCommand($"CREATE TABLE {table} (name text, size int); INSERT INTO {table} VALUES ('alpha', 1), ('beta', 2)", connection).ExecuteNonQuery();
            }
            try
            {
                // The data source's connection string carries its password AES-encrypted, as the REST side stores it.
                var builder = new NpgsqlConnectionStringBuilder(ServerConnection);
                var password = builder.Password;
                builder.Password = null;
                var connectionString = builder.ConnectionString + ";Password=" + Encrypt.WithAES(password, Globals.GetString(Globals.lsb)) + ";";

                var rows = _service.Post<List<string>>("api/Parameters/EvaluateSQLParameter",
                    new KeyValuePair<string, string>(connectionString, $"SELECT name, size FROM {table} ORDER BY size"));

                Assert.Equal(new[] { "alpha, 1", "beta, 2" }, rows);
            }
            finally
            {
                using (var connection = new NpgsqlConnection(ServerConnection))
                {
                    connection.Open();
                    new NpgsqlCommand($"DROP TABLE {table}", connection).ExecuteNonQuery();
                }
            }
        }
    
        [Fact]
        public void ActivityListOfALibraryNamesItsActivitiesAndProperties()
        {
            var activities = WaitForActivityLibrary();

            var decrypt = activities.Single(a => (string)a["name"] == "DecryptString");
            Assert.Equal("Decrypt String", (string)decrypt["displayName"]);
            Assert.Contains(activities, a => (string)a["name"] == "StringReplace");

            var properties = _service.Post<JObject>("api/WorkflowActivities/GetActivityProperties", (string)decrypt["fullAssemblyName"]);
            var parameters = properties["categories"].SelectMany(c => c["parameters"]).ToList();
            Assert.Contains(parameters, p => (string)p["name"] == "content" && (string)p["displayName"] == "String to decrypt" && (bool)p["isRequired"]);
            Assert.Contains(parameters, p => (string)p["name"] == "password");
        }

        [Fact]
        public void WorkflowXamlConvertedToTheDesignersJsonAndBackKeepsItsActivities()
        {
            const string ns = "clr-namespace:RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities;assembly=RALVIDOR.Flowster.ActivityLibrary.StringOperations";
            var xaml = "<Activity x:Class=\"Rename\" mc:Ignorable=\"sap2010\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" "
                + "xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" xmlns:sap2010=\"http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation\" "
                + "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:s=\"" + ns + "\">"
                + "<Sequence DisplayName=\"Rename\" sap2010:WorkflowViewState.IdRef=\"Sequence_1\"><s:StringReplace Source=\"[fileName]\" OldText=\"old\" NewText=\"new\" /></Sequence></Activity>";
            WaitForActivityLibrary();

            // As the REST side (027) does: the XAML to the designer's JSON, and that JSON back to XAML.
            var json = _service.Post<string>("api/WorkflowDesigner/ConvertXAMLToJsonSource", xaml);
            var sequence = JObject.Parse(json);
            // (Collections come as {"$type", "$values"}: the JSON names every type.)
            var replace = sequence["Activities"]["$values"].Single();
            Assert.Equal("StringReplace", (string)replace["Name"]);
            var parameters = replace["ParameterCategories"]["$values"].SelectMany(c => c["Parameters"]["$values"]).ToList();
            Assert.Equal("\"old\"", (string)parameters.Single(p => (string)p["Name"] == "OldText")["Value"]);
            Assert.Equal("fileName", (string)parameters.Single(p => (string)p["Name"] == "Source")["Value"]);

            var back = _service.Post<string>("api/WorkflowDesigner/ConvertWorkflowObjectToXaml", json);
            var activity = XElement.Parse(back).Descendants(XName.Get("StringReplace", ns)).Single();
            Assert.Equal("Sequence", activity.Parent.Name.LocalName);
            Assert.Equal("old", (string)activity.Attribute("OldText"));
            Assert.Equal("[fileName]", (string)activity.Attribute("Source"));

            // The XAML written back is a workflow the service reads again.
            var again = JObject.Parse(_service.Post<string>("api/WorkflowDesigner/ConvertXAMLToJsonSource", back));
            Assert.Equal("StringReplace", (string)again["Activities"]["$values"].Single()["Name"]);
        }

        // The service copies and loads its central library in the background after the first
        // request; until the list exists it answers with an error.
        private JArray WaitForActivityLibrary()
        {
            JArray activities = null;
            for (var i = 0; i < 120 && (activities == null || activities.Count == 0); i++)
            {
                if (i > 0) Thread.Sleep(500);
                try
                {
                    activities = _service.Post<JArray>("api/WorkflowActivities/GetLoadedActivities", "Flowster Solutions/String Operations");
                }
                catch (HttpRequestException)
                {
                }
            }
            return activities;
        }
    }
}

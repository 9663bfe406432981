using System;
using System.Collections.ObjectModel;
using System.IO;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.JSON.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Json.Activities;
using Xunit;

namespace ActivityLibraries.Tests
{
    /// <summary>007, JSON.</summary>
    public class JsonTests
    {
        [Fact]
        public void AddJsonNode_adds_the_node_under_the_path()
        {
            var run = Workflow.Run(new AddJsonNode { JsonString = "{\"a\":{\"b\":1}}", XPath = "a", NodeName = "c", NodeValue = "x" });

            Assert.Equal("{\"a\":{\"b\":1,\"c\":\"x\"}}", run["JsonOutput"]);
        }

        [Fact]
        public void EditJsonNodeValue_replaces_the_value_at_the_path()
        {
            var run = Workflow.Run(new EditJsonNodeValue { JsonString = "{\"a\":{\"b\":1}}", XPath = "a.b", NodeValue = "2" });

            Assert.Equal("{\"a\":{\"b\":\"2\"}}", run["JsonOutput"]);
        }

        [Fact]
        public void FindJsonNodes_lists_the_names_under_the_path()
        {
            var run = Workflow.Run(new FindJsonNodes { JsonString = "{\"a\":{\"x\":1,\"y\":2}}", XPath = "a" });

            Assert.Equal(new[] { "x", "y" }, (Collection<string>)run["JsonNodes"]);
            Assert.Equal(2, run["OutputElementCount"]);
        }

        [Fact]
        public void GetJSONNodeValue_reads_the_value_at_the_path()
        {
            var run = Workflow.Run(new GetJSONNodeValue { JsonNode = "{\"a\":{\"b\":\"v\"}}", XPath = "a.b" });

            Assert.Equal("v", run["NodeValue"]);
        }

        [Fact]
        public void ImportJSON_reads_the_file()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(path, "{\"a\":1}");

            Assert.Equal("{\"a\":1}", Workflow.Run(new ImportJSON { jsonFile = path })["JSONOutput"]);
        }

        [Fact]
        public void JsonStringToJArray_gives_the_array_at_the_path()
        {
            var run = Workflow.Run(new JsonStringToJArray { JsonNode = "{\"list\":[1,2]}", XPath = "list" });

            Assert.Equal(new[] { 1, 2 }, ((JArray)run["JArrayResult"]).ToObject<int[]>());
        }

        [Fact]
        public void RemoveJsonNode_removes_the_node_at_the_path()
        {
            var run = Workflow.Run(new RemoveJsonNode { JsonString = "{\"a\":1,\"b\":2}", XPath = "b" });

            Assert.Equal("{\"a\":1}", run["JsonOutput"]);
        }

        [Fact]
        public void Missing_path_or_invalid_json_is_an_error_unless_StopOnError_is_No()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new GetJSONNodeValue { JsonNode = "{\"a\":1}", XPath = "b" }));
            Assert.Contains("The specified XPath could not be found", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new JsonStringToJArray { JsonNode = "[]" }));
            Assert.Contains("JArray not found!", error.Message);

            var run = Workflow.Run(new FindJsonNodes { JsonString = "{not json", XPath = "a", StopOnError = "No" });
            Assert.Null(run["JsonNodes"]);
            Assert.Contains("An error has occurred.", run.AllTracked);
        }

        [Fact]
        public void Disabled_activity_sets_no_output()
        {
            Assert.Empty(Workflow.Run(new GetJSONNodeValue { Enabled = "No", JsonNode = "{\"a\":1}", XPath = "a" }).Outputs);
        }
    }
}

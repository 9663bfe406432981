using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.XML.Activities;
using Xunit;

namespace ActivityLibraries.Tests
{
    /// <summary>006, XML and Excel files.</summary>
    public class XmlTests
    {
        private const string Rows = "<rows>\n<row><name>a</name></row>\n<row><name>b</name></row>\n</rows>";

        private static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void CreateXml_gives_an_empty_document_and_saves_it()
        {
            string folder = TempFolder();
            var run = Workflow.Run(new CreateXml { Root = "data", Filename = "new.xml", FolderPath = folder });

            Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?><data></data>", run["XmlOutput"]);
            Assert.Contains("<data>", File.ReadAllText(Path.Combine(folder, "new.xml")));
        }

        [Fact]
        public void EditXmlNodeAttributes_changes_and_adds_attributes()
        {
            var run = Workflow.Run(new EditXmlNodeAttributes { XmlString = "<r><n a=\"1\" /></r>", XPath = "/r/n", Attributes = "a = \"2\", b = \"3\"" });

            Assert.Equal("<r><n a=\"2\" b=\"3\" /></r>", run["XmlOutput"]);
        }

        [Fact]
        public void EditXmlNodeValue_replaces_the_node_text()
        {
            var run = Workflow.Run(new EditXmlNodeValue { XmlString = "<r><n>old</n></r>", XPath = "/r/n", Value = "new" });

            Assert.Equal("<r><n>new</n></r>", run["XmlOutput"]);
        }

        [Fact]
        public void FindXmlNodes_keeps_the_nodes_matching_the_attribute_filter()
        {
            var run = Workflow.Run(new FindXmlNodes { XmlString = "<r><n k=\"1\">a</n><n k=\"2\">b</n></r>", XPath = "/r/n", FilterByAttributes = "k = 2" });

            Assert.Equal(new[] { "<n k=\"2\">b</n>" }, (Collection<string>)run["XmlNodes"]);
            Assert.Equal(1, run["OutputElementCount"]);
        }

        [Fact]
        public void GetNodeAttributesValues_lists_the_attributes()
        {
            var run = Workflow.Run(new GetNodeAttributesValues { XmlNode = "<n a=\"1\" b=\"2\" />" });

            Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }, (Dictionary<string, string>)run["OutputAttributeValuePairs"]);
        }

        [Fact]
        public void GetXMLNodeValue_reads_the_node_text()
        {
            Assert.Equal("v", Workflow.Run(new GetXMLNodeValue { XmlNode = "<n>v</n>" })["NodeValue"]);
        }

        [Fact]
        public void GetFieldFromXML_reads_a_field_of_the_nth_record()
        {
            var run = Workflow.Run(new getFieldFromXML { xmlData = Rows, node = "row", variableName = "name", iterator = "2" });

            Assert.Equal("b", run["Output"]);
            Assert.Equal(true, run["hasNext"]);
        }

        [Fact]
        public void ImportFromXML_reads_a_field_of_the_nth_record_from_a_file()
        {
            string path = Path.Combine(TempFolder(), "rows.xml");
            File.WriteAllText(path, Rows);
            var run = Workflow.Run(new ImportFromXML { FilePath = path, node = "row", xmlField = "name", iterator = "2" });

            Assert.Equal("b", run["XMLOutput"]);
        }

        [Fact]
        public void ImportXML_reads_the_file()
        {
            string path = Path.Combine(TempFolder(), "rows.xml");
            File.WriteAllText(path, Rows);

            Assert.Equal(Rows, Workflow.Run(new ImportXML { xmlFile = path })["XMLOutput"]);
        }

        [Fact]
        public void WriteExcelFile_writes_rows_that_ReadExcelFile_reads_back()
        {
            string folder = TempFolder();
            var rows = new Collection<Collection<string>> { new Collection<string> { "name", "age" }, new Collection<string> { "Doe", "7" } };

            var written = Workflow.Run(new WriteExcelFile { FileName = "book", WorksheetName = "S1", FilePath = folder }, new Dictionary<string, object> { { "InputCollection", rows } });
            var read = Workflow.Run(new ReadExcelFile { FileName = "book", WorksheetName = "S1", FilePath = folder });

            Assert.Equal(true, written["Output"]);
            Assert.Equal(true, read["Output"]);
            Assert.Equal(rows, (Collection<Collection<string>>)read["OutputCollection"]);
        }

        [Fact]
        public void Invalid_input_is_an_error_unless_StopOnError_is_No()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new CreateXml { Root = "1 bad", Filename = "x.xml" }));
            Assert.StartsWith("An error has occurred.", error.Message);

            var run = Workflow.Run(new GetXMLNodeValue { XmlNode = "<n>", StopOnError = "No" });
            Assert.Null(run["NodeValue"]);
            Assert.Contains("An error has occurred.", run.AllTracked);

            run = Workflow.Run(new ReadExcelFile { FileName = "missing", WorksheetName = "S1", FilePath = TempFolder(), StopOnError = "No" });
            Assert.Equal(false, run["Output"]);
        }

        [Fact]
        public void Disabled_activity_sets_no_output()
        {
            Assert.Empty(Workflow.Run(new GetXMLNodeValue { Enabled = "No", XmlNode = "<n>v</n>" }).Outputs);
        }
    }
}

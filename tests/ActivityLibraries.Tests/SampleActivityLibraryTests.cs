using System.Collections.Generic;
using RALVIDOR.Flowster.Database.Activities;
using RALVIDOR.Flowster.Demo.Activities;
using SampleActivityLibrary.Helper.Persistence;
using Xunit;

namespace ActivityLibraries.Tests
{
    /// <summary>
    /// 089, the sample activity library. (117's two template activities only compare their Enabled
    /// text and set nothing: nothing to check.)
    /// </summary>
    public class SampleActivityLibraryTests
    {
        [Fact]
        public void DemoActivity_writes_its_parameters_into_the_output_and_tracks_each_unless_disabled()
        {
            var inputs = new Dictionary<string, object> { { "FilePath", "/tmp/a.txt" }, { "FolderPath", " " } };
            var run = Workflow.Run(new DemoActivity { TrackOutputs = "Yes" }, inputs);

            Assert.Equal("File: /tmp/a.txt ,Folder:   ,ComboParameter: False ,ComboWithTextParameter: Demo Text", run["Output"]);
            Assert.Equal("The selected file is /tmp/a.txt", run.Tracked("FilePath Output")[0]);
            Assert.Equal("You didn't choose a folder", run.Tracked("FolderPath Output")[0]);
            Assert.Equal("You chose False", run.Tracked("ComboParameter Output")[0]);

            // Disabled, it registers no arguments at all (CustomActivityBase) and writes nothing.
            run = Workflow.Run(new DemoActivity { Enabled = "No" });
            Assert.Empty(run.Outputs);
        }

        [Fact]
        public void A_persistable_connection_is_handed_on_as_its_data_and_queries_reopen_it()
        {
            var connect = Workflow.Run(new ConnectToSQL { Persistable = "True", Password = "secret" },
                new Dictionary<string, object> { { "Server", "db1" }, { "Username", "sa" } });
            var data = Assert.IsType<PersistenceConnectionData>(connect["Output"]);
            Assert.Equal("db1|sa|secret", data.Server + "|" + data.Username + "|" + data.Password);

            var query = Workflow.Run(new DBQuery { TrackOutputs = "Yes" },
                new Dictionary<string, object> { { "session", data }, { "query", "SELECT 1" } });
            Assert.True((bool)query["Output"]);
            Assert.Equal("true", query.Tracked("Output")[0]);

            var direct = Workflow.Run(new ConnectToSQL(), new Dictionary<string, object> { { "Server", "db1" }, { "Username", "sa" } });
            Assert.IsType<SampleActivityLibrary.Classes.SqlConnection>(direct["Output"]);
        }
    }
}

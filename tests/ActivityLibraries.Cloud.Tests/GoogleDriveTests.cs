using System;
using System.Collections.Generic;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using Google.Apis.Drive.v2;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Googledrive;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 072, Google Drive activities through the Drive v2 and OAuth 2.0 clients (stand-ins) against
    /// accounts.google.com and www.googleapis.com answered locally.
    /// </summary>
    public class GoogleDriveTests : IClassFixture<MicrosoftCloud>
    {
        private const string Files = "{\"items\":[{\"id\":\"f1\",\"title\":\"Docs\",\"parents\":[{\"id\":\"root-1\",\"isRoot\":true}]}," +
            "{\"id\":\"f2\",\"title\":\"a.txt\",\"parents\":[{\"id\":\"f1\",\"isRoot\":false}]}]}";

        private readonly MicrosoftCloud cloud;

        public GoogleDriveTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
            cloud.Reply = r => r.Path == "/o/oauth2/token" ? RestService.Reply(200, "{\"access_token\":\"ya29.TOKEN\",\"expires_in\":3599,\"token_type\":\"Bearer\"}")
                : r.Method == "GET" ? RestService.Reply(200, Files) : RestService.Reply(204, "");
        }

        [Fact]
        public void ConnectToGoogleDrive_exchanges_the_refresh_token_and_outputs_the_drive_service()
        {
            var run = Workflow.Run(new ConnectToGoogleDrive(), new Dictionary<string, object> { { "CLIENT_ID", "client-1" }, { "CLIENT_SECRET", "secret-1" }, { "authCODE", "refresh-1" } });

            Assert.IsType<DriveService>(run["session"]);
            Received token = cloud.Calls[0];
            Assert.Equal("accounts.google.com", token.Headers["Host"]);
            Assert.Contains("grant_type=refresh_token&refresh_token=refresh-1&client_id=client-1&client_secret=secret-1", token.Body);
            Assert.Equal("GET /drive/v2/files", cloud.Calls[1].Method + " " + cloud.Calls[1].Path);
            Assert.Equal("Bearer ya29.TOKEN", cloud.Calls[1].Headers["Authorization"]);
        }

        [Fact]
        public void DeleteFileOrFolder_deletes_the_item_found_by_its_path_and_refuses_a_missing_one()
        {
            var connection = new PersistanceConnection { client_id = "client-1", client_secret = "secret-1", authCode = "refresh-1" };
            var run = Workflow.Run(new DeleteFileOrFolder(), new Dictionary<string, object> { { "session", connection }, { "FileOrFolderName", "Docs/a.txt" } });

            Assert.True((bool)run["Output"]);
            Assert.Equal("DELETE /drive/v2/files/f2", cloud.Calls.Last().Method + " " + cloud.Calls.Last().Path);

            var missing = new Dictionary<string, object> { { "session", connection }, { "FileOrFolderName", "Docs/b.txt" } };
            Assert.Contains("Item not found", Assert.Throws<Exception>(() => Workflow.Run(new DeleteFileOrFolder { StopOnError = "Yes" }, missing)).Message);
        }
    }
}

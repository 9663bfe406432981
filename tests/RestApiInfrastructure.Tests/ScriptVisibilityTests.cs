using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Xunit;

namespace RestApiInfrastructure.Tests
{
    /// <summary>
    /// A script folder as the scripts service hands it to a user: only the versions the user's
    /// administration groups may see.
    /// </summary>
    public class ScriptVisibilityTests
    {
        private static ScriptFolder Folder()
        {
            Script Version(int id, int group) => new Script
            {
                Id = id, Name = "v" + id, Type = "powershell", FolderId = 1, VersionId = 10,
                ScriptGroupMapping = new List<ScriptGroupMapping> { new ScriptGroupMapping { IdGr = group } }
            };
            var file = new ScriptVersion { Id = 10, Name = "Cleanup.ps1", IdFolderScript = 1, Script = new List<Script> { Version(1, 5), Version(2, 6) } };
            foreach (var version in file.Script)
            {
                version.ScriptVersion = file;
            }
            return new ScriptFolder
            {
                Id = 1, Name = "Ops", ParentId = "",
                ScriptFolderGroupMapping = new List<ScriptFolderGroupMapping> { new ScriptFolderGroupMapping { IdGr = 5 } },
                ScriptVersion = new List<ScriptVersion> { file }
            };
        }

        [Fact]
        public void UserSeesOnlyTheVersionsOfHisGroups()
        {
            var folder = new CScriptFolderDto(Folder(), new List<int> { 5 }, false, false);

            var versions = folder.Scripts.Single().ScriptVersions;
            Assert.Equal(new[] { 1 }, versions.Select(v => v.Id));
            Assert.Equal(10, versions[0].ScriptId);
            Assert.Equal("Cleanup.ps1", versions[0].VersionName);
            Assert.Equal(new[] { 5 }, folder.AssignedAdminGroups);
        }

        [Fact]
        public void AdministratorsAndGroupOneSeeEveryVersion()
        {
            Assert.Equal(2, new CScriptFolderDto(Folder()).Scripts.Single().ScriptVersions.Count);
            Assert.Equal(2, new CScriptFolderDto(Folder(), new List<int> { 1 }, false, false).Scripts.Single().ScriptVersions.Count);
            Assert.Empty(new CScriptFolderDto(Folder(), new List<int> { 5 }, false, true).Scripts.Single().ScriptVersions);
        }
    }
}

using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Ansible;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>
    /// 053, Ansible over SSH: the test server is the control node (ansible-core, ssh-setup.sh), its
    /// inventory holds this host (local connection). One class: the tests share the inventory.
    /// </summary>
    public class AnsibleTests
    {
        private readonly string folder = SshServer.RemoteFolder("ansible");
        private readonly LinuxConnection shell = (LinuxConnection)SshServer.Connect();

        public AnsibleTests()
        {
            shell.SshClient.RunCommand("mkdir -p " + folder);
        }

        /// <summary>Runs an Ansible activity with the test server's credentials and the given inputs.</summary>
        private static Workflow Run(Activity activity, params object[] namesAndValues)
        {
            activity.GetType().GetProperty("Password").SetValue(activity, SshServer.Encrypted(SshServer.Password));
            var inputs = new Dictionary<string, object>
            {
                { "Hostname", SshServer.Host }, { "SSHPort", SshServer.Port }, { "Username", SshServer.User }, { "SSHTimeout", 30 }
            };
            for (int i = 0; i < namesAndValues.Length; i += 2)
                inputs[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return Workflow.Run(activity, inputs);
        }

        private const string Playbook = "- hosts: local\n  gather_facts: false\n  tasks:\n    - debug:\n        msg: \"hello {{ who }}\"\n";

        [Fact]
        public void AnsibleConnection_gives_the_credentials_with_the_password_decrypted()
        {
            var credentials = (AnsibleConnectionCredentials)Run(new AnsibleConnection())["Output"];

            Assert.Equal(SshServer.Password, credentials.Password);
            Assert.Equal(SshServer.Port, credentials.Port);
        }

        [Fact]
        public void CommandExecution_runs_the_shell_command_on_every_inventory_host()
        {
            var run = Run(new CommandExecution(), "Command", "echo hi there");

            Assert.Contains("localhost | CHANGED | rc=0 >>\nhi there", (string)run["Output"]);
        }

        [Fact]
        public void CheckHost_pings_the_hosts_and_FactsGet_gathers_their_facts()
        {
            var ping = (List<KeyValuePair<string, string>>)Run(new CheckHost(), "HostsList", new[] { "localhost", "nohost" })["Output"];
            var facts = (List<KeyValuePair<string, string>>)Run(new FactsGet(), "HostsList", new[] { "localhost" }, "Filter", "filter=ansible_hostname")["OutputString"];

            Assert.Equal(new[] { new KeyValuePair<string, string>("localhost", "success"), new KeyValuePair<string, string>("nohost", "not found") }, ping);
            Assert.Equal("localhost", facts.Single().Key);
            Assert.Contains("ansible_hostname", facts.Single().Value);
        }

        [Fact]
        public void Playbook_is_created_read_updated_executed_and_deleted()
        {
            string path = folder + "/play.yml";

            Assert.True((bool)Run(new PlaybookCreate { Script = "# draft\n" }, "FilePath", path)["Output"]);
            Assert.True((bool)Run(new PlaybookUpdate { Script = Playbook }, "FilePath", path)["Output"]);
            Assert.Equal(Playbook, Run(new PlaybookRead(), "FilePath", path)["Output"]);
            var execute = Run(new PlaybookExecute(), "FilePath", path, "Args", "who=flowster");
            Assert.True((bool)Run(new PlaybookDelete(), "FilePath", path)["Output"]);

            Assert.Contains("\"msg\": \"hello flowster\"", (string)execute["Output"]);
            Assert.Contains("ok=1", string.Join("\n", (List<string>)execute["OutputRecap"]));
            var error = Assert.Throws<Exception>(() => Run(new PlaybookDelete(), "FilePath", path));
            Assert.Contains("File not found", error.Message);
        }

        [Fact]
        public void AnsiblePlaybookCreateAndExecute_writes_and_runs_the_playbook()
        {
            var run = Run(new AnsiblePlaybookCreateAndExecute { PlaybookContent = Playbook, ExecutePlaybook = true }, "FilePath", folder + "/both.yml", "Args", "who=both");

            Assert.True((bool)run["CreatedSuccessfully"]);
            Assert.True((bool)run["ExecutedSuccessfully"]);
            Assert.Contains("hello both", (string)run["Output"]);
        }

        [Fact]
        public void Inventory_group_is_created_read_renamed_and_deleted()
        {
            var machines = new ObservableCollection<NameValuePair> { new NameValuePair { Name = "web1", Value = "localhost" } };
            var renames = new ObservableCollection<NameValuePair> { new NameValuePair { Name = "flowstertests", Value = "flowsterrenamed" } };

            Assert.True((bool)Run(new InventoryCreate { Machines = machines }, "Group", "flowstertests")["Output"]);
            var read = (List<KeyValuePair<string, string>>)Run(new InventoryRead(), "Group", "flowstertests")["Output"];
            Assert.True((bool)Run(new InventoryUpdate { Groups = renames, Machines = new ObservableCollection<NameValuePair>(), IPs = new ObservableCollection<NameValuePair>() })["Output"]);
            string renamed = shell.SshClient.RunCommand("cat /etc/ansible/hosts").Result;
            Assert.True((bool)Run(new InventoryDelete(), "Group", "flowsterrenamed")["Output"]);

            Assert.Equal("flowstertests", read.Single().Key);
            Assert.StartsWith("web1;", read.Single().Value);
            Assert.Contains("[flowsterrenamed]\nweb1 ansible_ssh_host=root@localhost", renamed);
            Assert.Equal("[local]\nlocalhost ansible_connection=local\n", shell.SshClient.RunCommand("cat /etc/ansible/hosts").Result);
        }

        [Fact]
        public void Module_is_created_read_updated_and_deleted_in_the_library_folder()
        {
            string library = folder + "/lib";
            shell.SshClient.RunCommand("mkdir " + library);

            string created = (string)Run(new ModuleCreate { Script = "print('v1')" }, "FilePath", library, "Name", "mod.py", "Version", "1.0")["Output"];
            var read = (List<KeyValuePair<string, string>>)Run(new ModuleRead(), "FilePath", library, "Name", "mod.py")["Output"];
            string updated = (string)Run(new ModuleUpdate { Script = "print('v2')" }, "FilePath", library, "Name", "mod.py", "Version", "1.0", "VersionNew", "2.0")["Output"];
            string content = shell.SshClient.RunCommand("cat " + library + "/versions/2.0/mod.py").Result;
            Assert.True((bool)Run(new ModuleDelete(), "FilePath", library, "Name", "mod.py")["Output"]);

            Assert.Equal(library + "/versions/1.0/mod.py", created);
            Assert.Contains(read, x => x.Value.Contains("print('v1')"));
            Assert.Equal("print('v2')", content);
            Assert.Equal("", shell.SshClient.RunCommand("find " + library + " -name mod.py").Result);
        }

        [Fact]
        public void Wrong_password_is_an_error_and_Enabled_No_does_nothing()
        {
            var command = new CommandExecution { Password = SshServer.Encrypted("wrong") };
            var error = Assert.Throws<Exception>(() => Workflow.Run(command, new Dictionary<string, object>
            {
                { "Hostname", SshServer.Host }, { "SSHPort", SshServer.Port }, { "Username", SshServer.User }, { "SSHTimeout", 30 }, { "Command", "true" }
            }));
            Assert.Contains("Permission denied", error.Message);

            Assert.Empty(Workflow.Run(new CommandExecution { Enabled = "No" }).Outputs);
        }
    }
}

using System;
using System.Activities;
using System.Security;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.VMware.Tests
{
    // 037 (VMware 6.x) against the VMware.Vim stand-in, whose vCenter is never reached.
    public class VMware6xTests
    {
        internal static SecureString Key(string key)
        {
            SecureString s = new SecureString();
            foreach (char c in key)
            {
                s.AppendChar(c);
            }
            return s;
        }

        private static string Encrypted(string password) => Encrypt.TripleDES(password, Key("LSB_KEY_PLACEHOLDER"));

        private static VMwareConnect Connect(string persistable, string useSecure) => new VMwareConnect
        {
            hostName = new InArgument<string>("127.0.0.1"),
            username = new InArgument<string>("administrator"),
            Password = Encrypted("secret"),
            UseSecure = useSecure,
            Persistable = persistable,
            StopOnError = "No",
        };

        [Fact]
        public void Connect_persistable_gives_the_sdk_address_and_the_encrypted_password()
        {
            Workflow run = Workflow.Run(Connect("True", "False"));

            PersistanceConnection conn = Assert.IsType<PersistanceConnection>(run["Output"]);
            Assert.Equal("http://127.0.0.1/sdk", conn.Address);
            Assert.Equal("administrator", conn.Username);
            Assert.Equal("secret", Decrypt.TripleDES(conn.Password, Key("LSB_KEY_PLACEHOLDER")));
        }

        [Fact]
        public void Connect_refused_by_the_vcenter_is_tracked()
        {
            Workflow run = Workflow.Run(Connect("False", "True"));

            Assert.Null(run["Output"]);
            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", run.AllTracked);
        }

        private static VMPowerOnSVC PowerOn(object connection, string enabled, string stopOnError) => new VMPowerOnSVC
        {
            connection = new InArgument<object>(ctx => connection),
            VM = new InArgument<string>("web01 (VirtualMachine-vm-55)"),
            Wait = new InArgument<string>("true"),
            Enabled = enabled,
            StopOnError = stopOnError,
        };

        private static PersistanceConnection Persisted() => new PersistanceConnection
        {
            Address = "https://127.0.0.1/sdk",
            Username = "administrator",
            Password = Encrypted("secret"),
        };

        [Fact]
        public void PowerOn_with_a_persisted_connection_logs_in_and_stops_on_the_refusal()
        {
            Exception error = Assert.ThrowsAny<Exception>(() => Workflow.Run(PowerOn(Persisted(), "Yes", "Yes")));

            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", error.Message);
        }

        [Fact]
        public void PowerOn_without_a_connection_tracks_the_error_and_goes_on()
        {
            Workflow run = Workflow.Run(PowerOn(null, "Yes", "No"));

            Assert.StartsWith("An error has occurred.", run.Tracked("")[0]);
        }

        [Fact]
        public void PowerOn_disabled_does_nothing()
        {
            Workflow run = Workflow.Run(PowerOn(Persisted(), "No", "Yes"));

            Assert.Equal("", run.AllTracked);
        }
    }
}

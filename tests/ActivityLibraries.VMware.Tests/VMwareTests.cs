using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using Legacy = RALVIDOR.Flowster.ActivityLibrary.VMware.Activities;

namespace ActivityLibraries.VMware.Tests
{
    // 088 (the legacy VMware set) against the VimApi25 stand-in, whose vCenter is never reached.
    public class VMwareTests
    {
        // The placeholder key the library's Globals and 131's RALVIDOR.Globals hold.
        private static string Encrypted(string password) => Encrypt.TripleDES(password, VMware6xTests.Key("LSB_KEY_PLACEHOLDER"));

        [Fact]
        public void Connect_refused_by_the_vcenter_is_tracked()
        {
            Workflow run = Workflow.Run(new Legacy.VMwareConnect
            {
                hostName = new InArgument<string>("127.0.0.1"),
                username = new InArgument<string>("administrator"),
                Password = Encrypted("secret"),
                UseSecure = "True",
                Persistable = "True",
                StopOnError = "No",
            });

            Assert.Null(run["Output"]);
            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", run.AllTracked);
        }

        [Fact]
        public void PowerOn_with_a_persisted_connection_stops_on_the_refusal()
        {
            PersistanceConnection persisted = new PersistanceConnection
            {
                Address = "https://127.0.0.1/sdk",
                Username = "administrator",
                Password = Encrypted("secret"),
            };

            Exception error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new Legacy.VMPowerOnSVC
            {
                connection = new InArgument<object>(ctx => persisted),
                VM = new InArgument<string>("vm-55"),
                Wait = new InArgument<string>("true"),
                StopOnError = "Yes",
            }));

            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", error.Message);
        }

        [Fact]
        public void PowerOn_without_a_connection_tracks_the_error_and_goes_on()
        {
            Workflow run = Workflow.Run(new Legacy.VMPowerOnSVC
            {
                connection = new InArgument<object>(ctx => null),
                VM = new InArgument<string>("vm-55"),
                Wait = new InArgument<string>("true"),
                StopOnError = "No",
            });

            Assert.StartsWith("An error has occurred.", run.Tracked("")[0]);
        }

        [Fact]
        public void PowerOn_disabled_does_nothing()
        {
            Workflow run = Workflow.Run(new Legacy.VMPowerOnSVC
            {
                connection = new InArgument<object>(ctx => null),
                VM = new InArgument<string>("vm-55"),
                Enabled = "No",
            });

            Assert.Equal("", run.AllTracked);
        }
    }
}

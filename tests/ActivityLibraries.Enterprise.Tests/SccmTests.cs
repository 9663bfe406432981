using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 112, Configuration Manager. No site server can be had: the provider stand-in refuses every
    /// connection, so the steps run up to it (a persisted connection connects again in each step).
    /// </summary>
    public class SccmTests
    {
        private static string Encrypted(string password)
        {
            return Encrypt.TripleDES(password, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb));
        }

        [Fact]
        public void A_persisted_connection_keeps_the_server_and_credentials_and_each_step_connects_with_them()
        {
            var connection = (PersistanceConnection)Workflow.Run(new ConnectToSCCM { Persistable = "False", SCCMConfig = "sccm01", Username = "CORP\\svc", Password = Encrypted("s3cret") })["Output"];

            Assert.Equal("sccm01", connection.SCCMConfig);
            Assert.Equal("s3cret", Decrypt.TripleDES(connection.password, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));

            var error = Assert.Throws<Exception>(() => Workflow.Run(new GetCollectionMembers { connection = new InArgument<object>(c => connection), CollectionId = "SMS00001" }));
            Assert.Contains("The SMS Provider on sccm01 could not be reached", error.Message);
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            // an open connection is refused by the site server stand-in
            var error = Assert.Throws<Exception>(() => Workflow.Run(new ConnectToSCCM { SCCMConfig = "sccm01", Username = "u", Password = Encrypted("pw") }));
            Assert.Contains("could not be reached", error.Message);

            // a step without an SCCM connection
            error = Assert.Throws<Exception>(() => Workflow.Run(new GetCollectionMembers { connection = new InArgument<object>(c => "no session"), CollectionId = "SMS00001" }));
            Assert.Contains("not an SCCM connection", error.Message);

            var run = Workflow.Run(new ConnectToSCCM { SCCMConfig = "sccm01", Username = "u", Password = Encrypted("pw"), Enabled = "No" });
            Assert.DoesNotContain("error", run.AllTracked);
        }
    }
}

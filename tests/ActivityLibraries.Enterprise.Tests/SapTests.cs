using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Helpers.Cryptography;
using TalveNix.Flowster.ActivityLibrary.SAP.Activities;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 134, SAP remote function calls, against the SAP .NET Connector stand-in (stubs/sapnco), which
    /// stands in for an application server knowing RFC_SYSTEM_INFO.
    /// </summary>
    public class SapTests
    {
        /// <summary>A password as the designer stores it, with the library's key.</summary>
        private static string Encrypted(string password)
        {
            var key = new SecureString();
            foreach (char c in "KEY_PLACEHOLDER") key.AppendChar(c);
            return Encrypt.TripleDES(password, key);
        }

        private static RemoteFunctionCall Call(string function, string password = "secret")
        {
            return new RemoteFunctionCall
            {
                SAPServer = "sapsrv01.example.test",
                SAPRouter = "",
                PoolSize = "5",
                SystemNumber = "00",
                SystemID = "PRD",
                Client = "100",
                User = "RFCUSER",
                Password = Encrypted(password),
                FunctionName = function,
                StructureName = "RFCSI_EXPORT",
                ReturnProperties = new InArgument<List<string>>(c => new List<string> { "RFCSYSID", "RFCDEST" })
            };
        }

        [Fact]
        public void RemoteFunctionCall_returns_the_named_fields_of_the_structure()
        {
            var run = Workflow.Run(Call("RFC_SYSTEM_INFO"));

            var returned = (Dictionary<string, string>)run["ReturnedProperties"];
            Assert.Equal("PRD", returned["RFCSYSID"]);
            Assert.Equal("sapsrv01.example.test_PRD_00", returned["RFCDEST"]);
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            // the logon fails without a password; the error ends the workflow
            var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(Call("RFC_SYSTEM_INFO", "")));
            Assert.Contains("Name or password is incorrect", error.ToString());

            // an unknown function module, and a parameter the function doesn't have
            error = Assert.ThrowsAny<Exception>(() => Workflow.Run(Call("Z_NO_SUCH_FUNCTION")));
            Assert.Contains("FU_NOT_FOUND", error.ToString());
            var call = Call("RFC_SYSTEM_INFO");
            call.ParametersAndValues = new ObservableCollection<NameValuePair> { new NameValuePair { Name = "NOPARAM", Value = "1" } };
            error = Assert.ThrowsAny<Exception>(() => Workflow.Run(call));
            Assert.Contains("Element NOPARAM", error.ToString());

            // a disabled step calls nothing
            call = Call("Z_NO_SUCH_FUNCTION");
            call.Enabled = "No";
            var run = Workflow.Run(call);
            Assert.DoesNotContain("error", run.AllTracked);
        }
    }
}

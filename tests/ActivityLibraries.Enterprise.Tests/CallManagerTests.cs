using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 108, Cisco Unified CM AXL (SOAP over HTTP, .../axl/), answered by a local listener.
    /// </summary>
    public class CallManagerTests
    {
        private static KeyValuePair<int, string> Answer(string request, string body)
        {
            const string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>{0}</soapenv:Body></soapenv:Envelope>";
            if (body.Contains("<userid>jdoe</userid>"))
                return new KeyValuePair<int, string>(200, string.Format(envelope, "<ns:getUserResponse xmlns:ns=\"http://www.cisco.com/AXL/API/12.5\"><return><user uuid=\"{1}\"><userid>jdoe</userid></user></return></ns:getUserResponse>"));
            if (body.Contains("removePhone"))
                return new KeyValuePair<int, string>(200, string.Format(envelope, "<ns:removePhoneResponse xmlns:ns=\"http://www.cisco.com/AXL/API/12.5\"><return>{1}</return></ns:removePhoneResponse>"));
            return new KeyValuePair<int, string>(500, string.Format(envelope, "<soapenv:Fault><faultstring>Item not valid: The specified User was not found</faultstring></soapenv:Fault>"));
        }

        private static object Connect(JsonService service)
        {
            return Workflow.Run(new ConnectToCiscoCallManager
            {
                HostName = "127.0.0.1",
                Port = service.Port,
                UseSSL = "False",
                ApiVersion = 12.5,
                Username = "axladmin",
                Password = Encrypt.TripleDES("pw", RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb))
            })["Connection"];
        }

        [Fact]
        public void Phones_and_users_are_sent_as_AXL_requests()
        {
            using (var service = new JsonService(Answer))
            {
                object connection = Connect(service);

                var removed = Workflow.Run(new RemovePhone { Connection = new InArgument<object>(c => connection), PhoneUuid = "{AB12}" });
                Assert.Equal(true, removed["Output"]);
                var request = service.Requests.Single();
                Assert.Equal("POST /axl/", request.Key);
                Assert.Contains("<ns:removePhone>", request.Value);
                Assert.Contains("<uuid>{AB12}</uuid>", request.Value);
                Assert.Contains("xmlns:ns=\"http://www.cisco.com/AXL/API/12.5\"", request.Value);

                Assert.Equal(true, Workflow.Run(new DoesEnduserExist { Connection = new InArgument<object>(c => connection), UserId = "jdoe" })["Result"]);
            }
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            using (var service = new JsonService(Answer))
            {
                object connection = Connect(service);

                // a fault from the server is an error of the step
                var error = Assert.Throws<Exception>(() => Workflow.Run(new DoesEnduserExist { Connection = new InArgument<object>(c => connection), UserId = "nobody" }));
                Assert.Contains("The specified User was not found", error.Message);

                // a step without a Call Manager session
                var run = Workflow.Run(new RemovePhone { Connection = new InArgument<object>(c => "no session"), PhoneUuid = "{AB12}", StopOnError = "No" });
                Assert.Equal(false, run["Output"]);

                Workflow.Run(new RemovePhone { Connection = new InArgument<object>(c => connection), PhoneUuid = "{AB12}", Enabled = "No" });
                Assert.Single(service.Requests);
            }
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MimeKit;
using RALVIDOR.Flowster.ActivityLibrary.Approval.Activities;
using Xunit;

namespace ActivityLibraries.Directory.Tests
{
    /// <summary>004, approval notifications sent over SMTP to a listener in the test.</summary>
    public class NotificationTests
    {
        private static Notification Notification(int port)
        {
            return new Notification
            {
                EmailHost = "127.0.0.1",
                EmailPort = port.ToString(),
                EmailSSL = "False",
                EmailUsername = "flowster",
                Password = Servers.Encrypted("flowster"),
                EmailFromAddress = "flowster@flowster.test",
                EmailSystem = "mail",
                WSSPurl = "http://portal.flowster.test/approve/7",
                emailMessageTemplate = "Dear %user%, please approve: %link% (%domain%)",
            };
        }

        private static Dictionary<string, object> Users(string user, string address)
        {
            return new Dictionary<string, object> { { "usersWithMails", new Dictionary<string, string> { { user, address } } } };
        }

        [Fact]
        public void Notification_mails_each_user_of_the_dictionary_with_the_template_filled_in()
        {
            using (var smtp = new SmtpListener())
            {
                var run = Workflow.Run(Notification(smtp.Port), Users(@"FLOWSTER\jdoe", "jdoe@flowster.test"));

                var message = MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(smtp.Message)));
                Assert.Equal(new[] { "jdoe@flowster.test" }, smtp.Recipients);
                Assert.Equal("Workflow Approval Request", message.Subject);
                Assert.Equal(@"Dear FLOWSTER\jdoe, please approve: http://portal.flowster.test/approve/7 (FLOWSTER)", message.HtmlBody.TrimEnd());
                Assert.Equal(new[] { "True: jdoe@flowster.test" }, (Collection<string>)run["OutputEmailsStatus"]);
            }
        }

        private static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        [Fact]
        public void A_mail_the_server_refuses_is_reported_False()
        {
            int port = FreePort();

            var run = Workflow.Run(Notification(port), Users(@"FLOWSTER\jdoe", "jdoe@flowster.test"));

            Assert.Equal(new[] { "False: jdoe@flowster.test" }, (Collection<string>)run["OutputEmailsStatus"]);
        }

        [Fact]
        public void Users_the_directory_lookup_does_not_find_get_no_mail()
        {
            var notification = Notification(FreePort());
            notification.users = "jdoe;asmith";
            notification.ADhost = "LDAP://127.0.0.1:" + FreePort();

            var run = Workflow.Run(notification);

            Assert.Equal(0, run["CollectionCount"]);
            Assert.Empty((Collection<string>)run["OutputCollection"]);
            Assert.Empty((Collection<string>)run["OutputEmailsStatus"]);
        }
    }
}

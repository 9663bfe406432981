using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ActiveUp.Net.Mail;
using MimeKit;
using OpenPop.Pop3;
using RALVIDOR.Flowster.ActivityLibrary.Mail;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using Xunit;

namespace ActivityLibraries.Directory.Tests
{
    /// <summary>106, SMTP send to a listener in the test; IMAP and POP3 reads against the local Dovecot.</summary>
    public class MailTests
    {
        /// <summary>Puts a message into the test account's inbox (IMAP APPEND) and returns its subject.</summary>
        private static string Deliver(string text, string attachment = null)
        {
            string subject = Servers.NewName("Flowster test ");
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress("Sender", "sender@flowster.test"));
            message.To.Add(new MailboxAddress("Flowster", "flowster@flowster.test"));
            message.Subject = subject;
            var body = new BodyBuilder { TextBody = text };
            if (attachment != null) body.Attachments.Add(attachment, System.Text.Encoding.UTF8.GetBytes("attached " + attachment));
            message.Body = body.ToMessageBody();
            using (var stream = new System.IO.MemoryStream())
            using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", Servers.ImapPort))
            {
                message.WriteTo(stream);
                var reader = new System.IO.StreamReader(client.GetStream());
                var writer = new System.IO.StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
                reader.ReadLine();
                writer.WriteLine("a1 LOGIN " + Servers.MailUser + " " + Servers.MailPassword);
                Assert.StartsWith("a1 OK", reader.ReadLine());
                writer.WriteLine("a2 APPEND INBOX {" + stream.Length + "}");
                Assert.StartsWith("+", reader.ReadLine());
                client.GetStream().Write(stream.ToArray(), 0, (int)stream.Length);
                writer.WriteLine();
                Assert.StartsWith("a2 OK", reader.ReadLine());
                writer.WriteLine("a3 LOGOUT");
            }
            return subject;
        }

        private static object Connect(string protocol, string persistable = "False", string password = null)
        {
            var run = Workflow.Run(new ConnectToMailbox
            {
                MailProtocol = protocol,
                Persistable = persistable,
                host = "127.0.0.1",
                port = (protocol == "IMAP" ? Servers.ImapPort : Servers.Pop3Port).ToString(),
                username = Servers.MailUser,
                Password = Servers.Encrypted(password ?? Servers.MailPassword),
            });
            return run["session"];
        }

        private static Collection<Dictionary<string, string>> Read(object session, string subject, GetEmails activity = null)
        {
            activity = activity ?? new GetEmails { EmailState = "Any" };
            activity.Subject = subject;
            activity.EmailLocation = "INBOX";
            var run = Workflow.Run(activity, new Dictionary<string, object> { { "session", session } });
            Assert.Equal(((Collection<Dictionary<string, string>>)run["Output"]).Count, run["mailsCounter"]);
            return (Collection<Dictionary<string, string>>)run["Output"];
        }

        [Fact]
        public void sendEmail_delivers_the_message_over_SMTP()
        {
            using (var smtp = new SmtpListener())
            {
                Workflow.Run(new sendEmail
                {
                    host = "127.0.0.1",
                    username = "flowster",
                    port = smtp.Port.ToString(),
                    boolFlag = "False",
                    Password = Servers.Encrypted(""),
                    from = "flowster@flowster.test",
                    to = "jdoe@flowster.test; asmith@flowster.test",
                    subject = "Quarterly report",
                    content = "The report is ready.",
                });

                var message = MimeMessage.Load(new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(smtp.Message)));
                Assert.Equal(new[] { "jdoe@flowster.test", "asmith@flowster.test" }, smtp.Recipients);
                Assert.Equal("Quarterly report", message.Subject);
                Assert.Equal("The report is ready.", message.HtmlBody);
            }
        }

        [Fact]
        public void ConnectToMailbox_GetEmails_and_Disconnect_read_the_inbox_over_IMAP()
        {
            string subject = Deliver("Hello over IMAP");
            var session = Connect("IMAP");
            Assert.IsType<Imap4Client>(session);

            var mails = Read(session, subject);

            var mail = Assert.Single(mails);
            Assert.Equal(subject, mail["Subject"]);
            Assert.Equal("sender@flowster.test", mail["From"]);
            Assert.Equal("flowster@flowster.test;", mail["To"]);
            Assert.Contains("Hello over IMAP", mail["Text"]);
            Workflow.Run(new DisconnectFromMailbox(), new Dictionary<string, object> { { "session", session } });
        }

        [Fact]
        public void ConnectToMailbox_and_GetEmails_read_the_inbox_over_POP3()
        {
            string subject = Deliver("Hello over POP3");
            var session = Connect("Pop3");
            Assert.IsType<Pop3Client>(session);

            var mail = Assert.Single(Read(session, subject));

            Assert.Equal("sender@flowster.test", mail["From"]);
            Assert.Contains("Hello over POP3", mail["Text"]);
            Workflow.Run(new DisconnectFromMailbox(), new Dictionary<string, object> { { "session", session } });
        }

        [Theory]
        [InlineData("IMAP")]
        [InlineData("Pop3")]
        public void A_persisted_connection_keeps_the_settings_and_GetEmails_connects_from_them(string protocol)
        {
            string subject = Deliver("Persisted");
            var session = Assert.IsType<PersistanceConnection>(Connect(protocol, persistable: "True"));
            Assert.Equal(protocol, session.Protocol.ToString());

            Assert.Single(Read(session, subject));
        }

        // Saving attachments (FolderPath) copies the folder's access control list, which Mono
        // doesn't support: only the listing runs here.
        [Theory]
        [InlineData("IMAP")]
        [InlineData("Pop3")]
        public void GetEmails_filters_by_attachment_and_lists_the_attachments(string protocol)
        {
            string subject = Deliver("See the attachment", "report.txt");
            var session = Connect(protocol);

            Assert.Throws<Exception>(() => Read(session, subject, new GetEmails { EmailState = "Any", EmailHasAttachment = "False" }));
            var mail = Assert.Single(Read(session, subject, new GetEmails { EmailState = "Any", EmailHasAttachment = "True" }));

            Assert.Equal("report.txt;", mail["Attachments"]);
        }

        [Fact]
        public void GetEmails_over_IMAP_leaves_unread_mail_unread_unless_MarkAsRead()
        {
            string subject = Deliver("Unread");
            var session = Connect("IMAP");

            Assert.Single(Read(session, subject, new GetEmails { EmailState = "Unread" }));
            Assert.Single(Read(session, subject, new GetEmails { EmailState = "Unread", MarkAsRead = "True" }));

            Assert.Throws<Exception>(() => Read(session, subject, new GetEmails { EmailState = "Unread" }));
            Assert.Single(Read(session, subject, new GetEmails { EmailState = "Read" }));
        }

        [Fact]
        public void Errors_are_thrown_with_StopOnError()
        {
            // A wrong password fails the login.
            var login = Assert.ThrowsAny<Exception>(() => Connect("IMAP", password: "wrong"));
            Assert.Contains("Login failed", login.Message);

            // No message matches the filter.
            var session = Connect("IMAP");
            var none = Assert.ThrowsAny<Exception>(() => Read(session, Servers.NewName("absent ")));
            Assert.Contains("No emails were found", none.Message);

            // An end date before the start date is refused.
            var dates = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetEmails { SDate = "02/01/2024 00:00:00", EDate = "01/01/2024 00:00:00" },
                new Dictionary<string, object> { { "session", session } }));
            Assert.Contains("end date must be later", dates.Message);
        }

        [Fact]
        public void A_disabled_activity_does_nothing()
        {
            var run = Workflow.Run(new ConnectToMailbox { Enabled = "No", MailProtocol = "IMAP", host = "127.0.0.1", port = "1" });
            Assert.False(run.Outputs.TryGetValue("session", out object session) && session != null);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using RALVIDOR;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.EmailManagementService;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace Services.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// A one-message SMTP server on 127.0.0.1 (no AUTH offered): records the envelope and data.
        /// </summary>
        static Task<List<string>> ReceiveOneMail(TcpListener listener)
        {
            return Task.Run(() =>
            {
                var lines = new List<string>();
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream))
                using (var writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine("220 localhost ESMTP");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                        if (line.StartsWith("EHLO") || line.StartsWith("HELO")) writer.WriteLine("250 localhost");
                        else if (line == "DATA")
                        {
                            writer.WriteLine("354 go ahead");
                            while ((line = reader.ReadLine()) != null && line != ".") lines.Add(line);
                            writer.WriteLine("250 queued");
                        }
                        else if (line == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
                return lines;
            });
        }

        [Fact]
        public async Task A_mail_is_handed_to_the_smtp_server_named_in_the_settings()
        {
            using (var dbs = new ServiceDatabases())
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                try
                {
                    var settings = CoreServicesTests.Settings(dbs);
                    await settings.SetSettingValue(SettingEnum.email_type, "0");
                    await settings.SetSettingValue(SettingEnum.email_ssl, "false");
                    await settings.SetSettingValue(SettingEnum.email_fromAddress, "flowster@example.test");
                    await settings.SetSettingValue(SettingEnum.email_host, "127.0.0.1");
                    await settings.SetSettingValue(SettingEnum.email_port, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
                    await settings.SetSettingValue(SettingEnum.email_username, "flowster");
                    await settings.SetSettingValue(SettingEnum.email_password, Encrypt.WithAES("mailpass", Globals.GetString(Globals.lsb)));

                    var logging = dbs.Logging();
                    var compatibility = new CompatibilityHttpClientService(Options.Create(new BaseAddresses { CompatibilityServiceBaseAddress = "http://127.0.0.1:" + ServiceDatabases.FreePort() }));
                    // No LDAP connection service: it needs System.DirectoryServices.AccountManagement,
                    // which Mono lacks; sending doesn't use it.
                    var service = new EmailManagementService(settings, new LanguageManagementService(dbs.Master(), dbs.Tenant()), logging,
                        new ExecutionControllerClientService(compatibility, logging), null, dbs.Tenant());

                    var received = ReceiveOneMail(listener);
                    Assert.True(await service.SendMail("jdoe@example.test", "Approval needed", "<b>Invoice</b> waits"));

                    var lines = await received;
                    Assert.Contains("MAIL FROM:<flowster@example.test>", lines);
                    Assert.Contains("RCPT TO:<jdoe@example.test>", lines);
                    Assert.Contains("Subject: Approval needed", lines);
                    Assert.False(await service.SendMail("", "Approval needed", "no address"));
                }
                finally
                {
                    listener.Stop();
                }
            }
        }
    }
}

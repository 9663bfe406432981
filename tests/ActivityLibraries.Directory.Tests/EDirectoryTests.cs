using System;
using System.Collections.Generic;
using System.Linq;
using Novell.Directory.Ldap;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Activities;
using Xunit;

namespace ActivityLibraries.Directory.Tests
{
    /// <summary>077, eDirectory activities over LDAP against the local slapd.</summary>
    public class EDirectoryTests : IDisposable
    {
        private readonly LdapConnection connection = new LdapConnection();
        private readonly string people = "ou=people," + Servers.LdapBase;
        private readonly string groups = "ou=groups," + Servers.LdapBase;

        public EDirectoryTests()
        {
            connection.Connect("127.0.0.1", Servers.LdapPort);
            connection.Bind(LdapConnection.Ldap_V3, Servers.LdapAdmin, Servers.LdapPassword);
        }

        public void Dispose()
        {
            connection.Disconnect();
        }

        private Dictionary<string, object> Input()
        {
            return new Dictionary<string, object> { { "input", connection } };
        }

        private Workflow CreateUser(string cn)
        {
            return Workflow.Run(new CreateUser
            {
                ContainerName = people,
                CNstring = cn,
                givenName = "Jane",
                sn = "Doe",
                mail = cn + "@flowster.test",
                telephonenumber = "+49 30 1234",
                Password = Servers.Encrypted("Secret-1"),
            }, Input());
        }

        private List<KeyValuePair<string, string[]>> Find(string filter)
        {
            var run = Workflow.Run(new Search { SearchBase = Servers.LdapBase, SearchFilter = filter }, Input());
            return (List<KeyValuePair<string, string[]>>)run["OutputAttributesListArray"];
        }

        [Fact]
        public void CreateUser_Search_and_DeleteEntry_manage_a_user()
        {
            string cn = Servers.NewName("jdoe");
            string dn = "cn=" + cn + "," + people;

            Assert.Equal(dn, CreateUser(cn)["OutputEntryPath"]);

            var attributes = Find("(&(objectClass=inetOrgPerson)(cn=" + cn + "))");
            Assert.Equal(new[] { "Jane" }, attributes.Single(x => x.Key == "givenName").Value);
            Assert.Equal(new[] { cn + "@flowster.test" }, attributes.Single(x => x.Key == "mail").Value);
            Assert.Equal(new[] { "+49 30 1234" }, attributes.Single(x => x.Key == "telephoneNumber").Value);
            // The password was decrypted before it was stored: the user can bind with it.
            using (var user = new LdapConnection())
            {
                user.Connect("127.0.0.1", Servers.LdapPort);
                user.Bind(LdapConnection.Ldap_V3, dn, "Secret-1");
            }

            Assert.True((bool)Workflow.Run(new DeleteEntry { entryDN = dn }, Input())["Output"]);
            Assert.Empty(Find("(cn=" + cn + ")"));
        }

        [Fact]
        public void CreateGroup_creates_an_eDirectory_group()
        {
            string cn = Servers.NewName("admins");

            var run = Workflow.Run(new CreateGroup { ContainerName = groups, CNstring = cn }, Input());

            Assert.Equal("cn=" + cn + "," + groups, run["OutputEntryPath"]);
            Assert.Contains("Group", Find("(cn=" + cn + ")").Single(x => x.Key == "objectClass").Value);
            Workflow.Run(new DeleteEntry { entryDN = "cn=" + cn + "," + groups }, Input());
        }

        [Fact]
        public void Search_returns_the_first_entry_only()
        {
            string first = Servers.NewName("a"), second = Servers.NewName("b");
            CreateUser(first);
            CreateUser(second);

            var attributes = Find("(|(cn=" + first + ")(cn=" + second + "))");

            Assert.Single(attributes, x => x.Key == "cn");
            Workflow.Run(new DeleteEntry { entryDN = "cn=" + first + "," + people }, Input());
            Workflow.Run(new DeleteEntry { entryDN = "cn=" + second + "," + people }, Input());
        }

        [Fact]
        public void Errors_are_thrown_with_StopOnError_and_DeleteEntry_reports_False_without()
        {
            string cn = Servers.NewName("dup");
            CreateUser(cn);
            var exists = Assert.ThrowsAny<Exception>(() => CreateUser(cn));
            Assert.Contains("Already Exists", exists.Message);
            Workflow.Run(new DeleteEntry { entryDN = "cn=" + cn + "," + people }, Input());

            var missing = Workflow.Run(new DeleteEntry { entryDN = "cn=" + cn + "," + people, StopOnError = "No" }, Input());
            Assert.False((bool)missing["Output"]);
            Assert.Contains("No Such Object", missing.AllTracked);

            var noConnection = Assert.ThrowsAny<Exception>(() => Workflow.Run(new Search { SearchBase = Servers.LdapBase, SearchFilter = "(cn=*)" },
                new Dictionary<string, object> { { "input", "not a connection" } }));
            Assert.Contains("not an open eDirectory", noConnection.Message);
        }
    }
}

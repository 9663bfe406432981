/*
 * Helpers that turn account strings into parts the directory services can use: one splits a logon
 * name into domain and user, the other escapes a value so it can go into an LDAP search filter.
 */
using System;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using System.Linq;
using System.Text;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.AuthenticationService.Helpers
{
    public static class General
    {
        public static void ExtractDomainAndUsername(string usr, out string domain, out string username)
        {
            if (usr.Contains("\\"))
            {
                domain = usr.Split('\\')[0];
                username = usr.Split('\\')[1];
            }
            else if (usr.Contains("@"))
            {
                username = usr.Split('@')[0];
                domain = usr.Split('@')[1];
            }
            else
            {
                domain = String.Empty;
                username = String.Empty;
            }
        }

        public static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder();
            foreach (var c in value)
            {
                // Backslash, asterisk, parentheses and NUL each become a backslash plus their
                // two-digit hex code, so "a*(b)" becomes "a\2a\28b\29". Other characters pass
                // through, and null or empty input is returned as is.
                switch (c)
                {
                    case '\\': builder.Append("\\5c"); break;
                    case '*': builder.Append("\\2a"); break;
                    case '(': builder.Append("\\28"); break;
                    case ')': builder.Append("\\29"); break;
                    case '\0': builder.Append("\\00"); break;
                    default: builder.Append(c); break;
                }
            }
            return builder.ToString();
        }
    }
}

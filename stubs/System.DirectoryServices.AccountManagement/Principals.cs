// Stand-in for System.DirectoryServices.AccountManagement: no Active Directory domain controller
// can be had here, so a context on a domain or machine store can't be opened and every call that
// needs one reports the server as down, as the real library does when no server answers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    [Flags]
    public enum ContextOptions
    {
        Negotiate = 1,
        SecureSocketLayer = 4
    }

    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class NoMatchingPrincipalException : PrincipalException
    {
        public NoMatchingPrincipalException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name) : this(contextType, name, null, ContextOptions.Negotiate, null, null) { }

        public PrincipalContext(ContextType contextType, string name, string userName, string password) : this(contextType, name, null, ContextOptions.Negotiate, userName, password) { }

        public PrincipalContext(ContextType contextType, string name, string container, string userName, string password) : this(contextType, name, container, ContextOptions.Negotiate, userName, password) { }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options, string userName, string password)
        {
            ContextType = contextType;
            Name = name;
            Container = container;
            Options = options;
            throw new PrincipalServerDownException("The server could not be contacted: no directory server for '" + (name ?? contextType.ToString()) + "'.");
        }

        public ContextType ContextType { get; }
        public string Name { get; }
        public string Container { get; }
        public ContextOptions Options { get; }

        public bool ValidateCredentials(string userName, string password) => throw ServerDown();

        public void Dispose() { }

        internal PrincipalServerDownException ServerDown() => new PrincipalServerDownException("The server could not be contacted: " + Name);
    }

    public abstract class Principal
    {
        protected Principal(PrincipalContext context) { Context = context; }

        public PrincipalContext Context { get; }
        public string DistinguishedName => throw Context.ServerDown();
        public string Name => throw Context.ServerDown();

        public bool IsMemberOf(GroupPrincipal group) => throw Context.ServerDown();
    }

    public class UserPrincipal : Principal
    {
        UserPrincipal(PrincipalContext context) : base(context) { }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue) => throw context.ServerDown();

        public PrincipalSearchResult<Principal> GetAuthorizationGroups() => throw Context.ServerDown();
    }

    public class GroupPrincipal : Principal
    {
        GroupPrincipal(PrincipalContext context) : base(context) { }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue) => throw context.ServerDown();

        public PrincipalSearchResult<Principal> GetMembers(bool recursive) => throw Context.ServerDown();
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        readonly List<T> _items = new List<T>();

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() { }
    }
}

// Stand-in for Windows PowerShell's engine (System.Management.Automation): commands are collected
// as the callers build them; no engine runs them here, so Invoke refuses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Security;

namespace System.Management.Automation
{
    public sealed class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }
        public SecureString Password { get; private set; }

        public NetworkCredential GetNetworkCredential()
        {
            return new NetworkCredential(UserName, Password);
        }
    }

    public class PSPropertyInfo
    {
        public PSPropertyInfo(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>An object's properties, also found by name (null when it has none of that name).</summary>
    public class PSMemberInfoCollection<T> : Collection<T> where T : PSPropertyInfo
    {
        public T this[string name]
        {
            get
            {
                foreach (T member in this)
                {
                    if (string.Equals(member.Name, name, StringComparison.OrdinalIgnoreCase)) return member;
                }
                return null;
            }
        }
    }

    public class PSObject
    {
        public PSObject(object obj)
        {
            BaseObject = obj;
        }

        public object BaseObject { get; private set; }
        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; } = new PSMemberInfoCollection<PSPropertyInfo>();

        public override string ToString()
        {
            return Convert.ToString(BaseObject);
        }
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId)
        {
            Exception = exception;
            ErrorId = errorId;
        }

        public Exception Exception { get; private set; }
        public string ErrorId { get; private set; }

        public override string ToString()
        {
            return Exception.Message;
        }
    }

    public class PSDataCollection<T> : Collection<T>
    {
    }

    public sealed class PSDataStreams
    {
        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord>();
    }

    public sealed class PSCommand
    {
        public Collection<Command> Commands { get; } = new Collection<Command>();

        public PSCommand AddCommand(string command)
        {
            Commands.Add(new Command(command));
            return this;
        }

        public PSCommand AddParameter(string parameterName, object value)
        {
            if (Commands.Count == 0) throw new InvalidOperationException("A command is required to add a parameter.");
            Commands[Commands.Count - 1].Parameters.Add(new CommandParameter(parameterName, value));
            return this;
        }

        public PSCommand AddParameter(string parameterName)
        {
            return AddParameter(parameterName, true);
        }
    }

    public sealed class PowerShell : IDisposable
    {
        private PowerShell()
        {
        }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        public Runspace Runspace { get; set; }
        public RunspacePool RunspacePool { get; set; }
        public PSCommand Commands { get; set; } = new PSCommand();
        public PSDataStreams Streams { get; } = new PSDataStreams();
        public bool HadErrors { get; private set; }

        public PowerShell AddCommand(string cmdlet)
        {
            Commands.AddCommand(cmdlet);
            return this;
        }

        public PowerShell AddScript(string script)
        {
            Commands.AddCommand(script);
            return this;
        }

        public PowerShell AddParameter(string parameterName, object value)
        {
            Commands.AddParameter(parameterName, value);
            return this;
        }

        public PowerShell AddParameter(string parameterName)
        {
            Commands.AddParameter(parameterName);
            return this;
        }

        public Collection<PSObject> Invoke()
        {
            if (Runspace != null)
            {
                Runspace.CheckOpen();
            }
            throw new CommandNotFoundException("Windows PowerShell is not available on this machine: " + string.Join(" | ", Names(Commands.Commands)) + " can't run.");
        }

        internal static IEnumerable<string> Names(IEnumerable<Command> commands)
        {
            foreach (Command command in commands) yield return command.CommandText;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A script's text, passed on as a command's parameter (nothing here parses it).</summary>
    public class ScriptBlock
    {
        private readonly string text;

        private ScriptBlock(string text)
        {
            this.text = text;
        }

        public static ScriptBlock Create(string script)
        {
            return new ScriptBlock(script);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class RuntimeException : SystemException
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class CommandNotFoundException : RuntimeException
    {
        public CommandNotFoundException(string message) : base(message) { }
    }
}

namespace System.Management.Automation.Remoting
{
    public class PSRemotingTransportException : RuntimeException
    {
        public PSRemotingTransportException(string message) : base(message) { }
    }
}

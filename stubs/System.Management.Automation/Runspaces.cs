// Stand-in for Windows PowerShell's runspaces (System.Management.Automation.Runspaces): a local
// runspace opens; a remote (WSMan) one refuses, as no WinRM endpoint can be had here.
using System;
using System.Collections.ObjectModel;
using System.Management.Automation.Remoting;

namespace System.Management.Automation.Runspaces
{
    public enum AuthenticationMechanism { Default, Basic, Negotiate, NegotiateWithImplicitCredential, Credssp, Digest, Kerberos }

    public enum RunspaceState { BeforeOpen, Opened, Closed }

    public abstract class RunspaceConnectionInfo
    {
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
    }

    public sealed class WSManConnectionInfo : RunspaceConnectionInfo
    {
        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
        {
            ConnectionUri = uri;
            ShellUri = shellUri;
            Credential = credential;
        }

        public Uri ConnectionUri { get; private set; }
        public string ShellUri { get; private set; }
        public PSCredential Credential { get; private set; }
    }

    public sealed class RunspaceConfiguration
    {
        private RunspaceConfiguration()
        {
        }

        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }
    }

    public class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
    }

    public class Command
    {
        public Command(string command)
        {
            CommandText = command;
        }

        public string CommandText { get; private set; }
        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public sealed class CommandCollection : Collection<Command>
    {
        public void AddScript(string scriptContents)
        {
            Add(new Command(scriptContents));
        }
    }

    /// <summary>The objects a pipeline stream holds, read all at once.</summary>
    public class PipelineReader<T>
    {
        private readonly Collection<T> items = new Collection<T>();

        internal PipelineReader()
        {
        }

        public int Count => items.Count;

        public Collection<T> ReadToEnd()
        {
            return items;
        }
    }

    public class Pipeline : IDisposable
    {
        private readonly Runspace runspace;

        internal Pipeline(Runspace runspace)
        {
            this.runspace = runspace;
        }

        public CommandCollection Commands { get; } = new CommandCollection();

        public bool HadErrors { get; private set; }

        public PipelineReader<object> Error { get; } = new PipelineReader<object>();

        public Collection<PSObject> Invoke()
        {
            runspace.CheckOpen();
            throw new CommandNotFoundException("Windows PowerShell is not available on this machine: " + string.Join(" | ", PowerShell.Names(Commands)) + " can't run.");
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Runspace : IDisposable
    {
        internal Runspace(RunspaceConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }

        public RunspaceConnectionInfo ConnectionInfo { get; private set; }
        public RunspaceState State { get; private set; }

        public void Open()
        {
            WSManConnectionInfo remote = ConnectionInfo as WSManConnectionInfo;
            if (remote != null)
            {
                throw new PSRemotingTransportException("Connecting to remote server " + remote.ConnectionUri.Host + " failed: no WinRM (WS-Management) endpoint can be reached from this machine.");
            }
            State = RunspaceState.Opened;
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline(this);
        }

        public Pipeline CreatePipeline(string command)
        {
            Pipeline pipeline = new Pipeline(this);
            pipeline.Commands.AddScript(command);
            return pipeline;
        }

        internal void CheckOpen()
        {
            if (State != RunspaceState.Opened) throw new InvalidOperationException("The runspace is not open.");
        }

        public void Close()
        {
            State = RunspaceState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class RunspacePool : IDisposable
    {
        public void Open()
        {
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The commands and modules a new local runspace starts with (the default set).</summary>
    public sealed class InitialSessionState
    {
        private InitialSessionState()
        {
        }

        public static InitialSessionState CreateDefault()
        {
            return new InitialSessionState();
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState initialSessionState)
        {
            return new Runspace(null);
        }

        public static Runspace CreateRunspace()
        {
            return new Runspace(null);
        }

        public static Runspace CreateRunspace(RunspaceConnectionInfo connectionInfo)
        {
            return new Runspace(connectionInfo);
        }

        public static RunspacePool CreateRunspacePool()
        {
            return new RunspacePool();
        }
    }
}

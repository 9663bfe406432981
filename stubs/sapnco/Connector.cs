// Stand-in for the SAP .NET Connector (SAP.Middleware.Connector): the destination, repository,
// function and structure members the RFC activity calls. No SAP system can be had here: this is a
// plain stand-in of one. It checks the logon parameters as an application server would and knows
// one function module, RFC_SYSTEM_INFO, whose RFCSI_EXPORT structure it fills from the
// destination's own parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SAP.Middleware.Connector
{
    public class RfcBaseException : Exception
    {
        public RfcBaseException(string message) : base(message) { }
    }

    public class RfcInvalidParameterException : RfcBaseException
    {
        public RfcInvalidParameterException(string message) : base(message) { }
    }

    public class RfcLogonException : RfcBaseException
    {
        public RfcLogonException(string message) : base(message) { }
    }

    public class RfcInvalidStateException : RfcBaseException
    {
        public RfcInvalidStateException(string message) : base(message) { }
    }

    /// <summary>The connection parameters of a destination (ASHOST, SYSNR, CLIENT, USER, ...).</summary>
    public class RfcConfigParameters : Dictionary<string, string>
    {
    }

    public static class RfcDestinationManager
    {
        public static RfcDestination GetDestination(RfcConfigParameters parameters)
        {
            if (string.IsNullOrEmpty(Value(parameters, "ASHOST")) && string.IsNullOrEmpty(Value(parameters, "MSHOST")))
            {
                throw new RfcInvalidParameterException("Parameter ASHOST or MSHOST is missing");
            }
            if (string.IsNullOrEmpty(Value(parameters, "CLIENT")))
            {
                throw new RfcInvalidParameterException("Parameter CLIENT is missing");
            }
            return new RfcDestination(new Dictionary<string, string>(parameters));
        }

        internal static string Value(IDictionary<string, string> parameters, string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? value : null;
        }
    }

    public class RfcDestination
    {
        internal readonly IDictionary<string, string> Parameters;

        internal RfcDestination(IDictionary<string, string> parameters)
        {
            Parameters = parameters;
        }

        /// <summary>Logs on and gives the function metadata of the system.</summary>
        public RfcRepository Repository
        {
            get
            {
                if (string.IsNullOrEmpty(RfcDestinationManager.Value(Parameters, "USER")) || string.IsNullOrEmpty(RfcDestinationManager.Value(Parameters, "PASSWD")))
                {
                    throw new RfcLogonException("Name or password is incorrect (repeat logon)");
                }
                return new RfcRepository();
            }
        }
    }

    public class RfcRepository
    {
        public IRfcFunction CreateFunction(string name)
        {
            if (name != "RFC_SYSTEM_INFO")
            {
                throw new RfcInvalidStateException("metadata for function " + name + " not available: FU_NOT_FOUND");
            }
            return new SystemInfoFunction();
        }
    }

    public interface IRfcFunction
    {
        void SetValue(string name, string value);

        void Invoke(RfcDestination destination);

        IRfcStructure GetStructure(string name);
    }

    public interface IRfcStructure
    {
        string GetString(string name);
    }

    /// <summary>RFC_SYSTEM_INFO: no importing parameters, one exporting structure RFCSI_EXPORT.</summary>
    internal sealed class SystemInfoFunction : IRfcFunction
    {
        private static readonly string[] Fields = { "RFCPROTO", "RFCCHARTYP", "RFCINTTYP", "RFCFLOTYP", "RFCDEST", "RFCHOST", "RFCSYSID", "RFCDATABS", "RFCSAPRL" };
        private readonly Structure export = new Structure(Fields);

        public void SetValue(string name, string value)
        {
            throw new RfcInvalidParameterException("Element " + name + " of container metadata RFC_SYSTEM_INFO unknown");
        }

        public void Invoke(RfcDestination destination)
        {
            string host = RfcDestinationManager.Value(destination.Parameters, "ASHOST") ?? RfcDestinationManager.Value(destination.Parameters, "MSHOST");
            string sysId = RfcDestinationManager.Value(destination.Parameters, "SYSID") ?? "";
            string sysNr = RfcDestinationManager.Value(destination.Parameters, "SYSNR") ?? "";
            export.Values["RFCPROTO"] = "011";
            export.Values["RFCCHARTYP"] = "4103";
            export.Values["RFCINTTYP"] = "LIT";
            export.Values["RFCFLOTYP"] = "IE3";
            export.Values["RFCDEST"] = host + "_" + sysId + "_" + sysNr;
            export.Values["RFCHOST"] = host.Length > 8 ? host.Substring(0, 8) : host;
            export.Values["RFCSYSID"] = sysId;
            export.Values["RFCDATABS"] = sysId;
        }

        public IRfcStructure GetStructure(string name)
        {
            if (name != "RFCSI_EXPORT")
            {
                throw new RfcInvalidParameterException("Element " + name + " of container metadata RFC_SYSTEM_INFO unknown");
            }
            return export;
        }

        private sealed class Structure : IRfcStructure
        {
            public readonly Dictionary<string, string> Values;

            public Structure(string[] fields)
            {
                Values = fields.ToDictionary(x => x, x => "");
            }

            public string GetString(string name)
            {
                if (!Values.ContainsKey(name))
                {
                    throw new RfcInvalidParameterException("Element " + name + " of container metadata RFCSI unknown");
                }
                return Values[name];
            }
        }
    }
}

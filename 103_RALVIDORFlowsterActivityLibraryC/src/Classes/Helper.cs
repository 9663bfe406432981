/*
 * Declares the Telnet negotiation command bytes WILL, WONT, DO, DONT and IAC, plus the
 * suppress-go-ahead option code.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    using Renci.SshNet.Sftp;
    using System.Activities;
    using System.Net.NetworkInformation;

    internal enum Verbs
    {
        WILL = 251,
        WONT = 252,
        DO = 253,
        DONT = 254,
        IAC = 255
    }

    internal enum Options { SGA = 3 }
}

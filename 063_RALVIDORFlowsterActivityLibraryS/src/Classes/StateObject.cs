/*
 * Groups receive state: a 32,768-byte buffer, the socket, workflow context, remote endpoint,
 * version, received byte count and a parsed packet stored as object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Classes
{
    // State object for reading client data asynchronously
    public class StateObject
    {
        // Size of receive buffer.
        public const int BUFFER_SIZE = 1024 * 32;
        public byte[] buffer = new byte[BUFFER_SIZE];
        public Socket workSocket = null;
        public NativeActivityContext context = null;
        public EndPoint ipep = null; public int Version = 0;
        public int LengthReceived = 0;
        public object SnmpPacket = null;
    }
}

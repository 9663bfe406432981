using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// DNS SRV look-ups through the Windows resolver (dnsapi.dll DnsQuery_W): each record of the name
    /// as "target:port", lowest priority first. A failed look-up throws a Win32Exception.
    /// </summary>
    public static class DnsQueryHelper
    {
        private const short DNS_TYPE_SRV = 0x0021;
        private const int DNS_QUERY_STANDARD = 0;
        private const int DnsFreeRecordList = 1;

        [DllImport("dnsapi.dll", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int DnsQuery(string name, short type, int options, IntPtr servers, ref IntPtr results, IntPtr reserved);

        [DllImport("dnsapi.dll", SetLastError = true)]
        private static extern void DnsRecordListFree(IntPtr records, int freeType);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SrvRecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public string pNameTarget;
            public ushort wPriority;
            public ushort wWeight;
            public ushort wPort;
            public ushort Pad;
        }

        public static IEnumerable<string> GetSRVRecords(string name)
        {
            IntPtr results = IntPtr.Zero;
            int status = DnsQuery(name, DNS_TYPE_SRV, DNS_QUERY_STANDARD, IntPtr.Zero, ref results, IntPtr.Zero);
            if (status != 0)
                throw new Win32Exception(status);

            var records = new List<SrvRecord>();
            try
            {
                for (IntPtr next = results; next != IntPtr.Zero;)
                {
                    var record = (SrvRecord)Marshal.PtrToStructure(next, typeof(SrvRecord));
                    if (record.wType == DNS_TYPE_SRV)
                        records.Add(record);
                    next = record.pNext;
                }
            }
            finally
            {
                DnsRecordListFree(results, DnsFreeRecordList);
            }

            records.Sort((a, b) => a.wPriority != b.wPriority ? a.wPriority.CompareTo(b.wPriority) : b.wWeight.CompareTo(a.wWeight));
            var hosts = new List<string>();
            foreach (var record in records)
                hosts.Add(record.pNameTarget + ":" + record.wPort);
            return hosts;
        }
    }
}

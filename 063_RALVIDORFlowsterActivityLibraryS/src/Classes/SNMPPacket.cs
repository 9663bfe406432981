/*
 * Plain data holder for one SNMP variable, with its OID, value type, value and type kept as
 * strings.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Classes
{
    public class SNMPPacket
    {
        public string OID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
}

// Stand-in for PowerShell's PSSerializer (System.Management.Automation): reads the CliXml that a
// PowerShell engine elsewhere (the PowerShell 7 helper, 137) wrote for one object. Primitive values
// come back as their .NET values; an object comes back as a PSObject holding its ToString text, with
// its properties (primitive ones as values, nested objects as PSObjects).
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace System.Management.Automation
{
    public static class PSSerializer
    {
        public static object Deserialize(string source)
        {
            XElement root = XElement.Parse(source);
            XElement first = root.Name.LocalName == "Objs" ? root.Elements().FirstOrDefault() : root;
            return first == null ? null : Read(first);
        }

        private static object Read(XElement e)
        {
            string v = e.Value;
            switch (e.Name.LocalName)
            {
                case "Nil": return null;
                case "S": case "URI": case "Version": case "XD": case "SBK": return v;
                case "C": return (char)int.Parse(v, CultureInfo.InvariantCulture);
                case "B": return bool.Parse(v);
                case "DT": return DateTime.Parse(v, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                case "TS": return Xml.XmlConvert.ToTimeSpan(v);
                case "By": return byte.Parse(v, CultureInfo.InvariantCulture);
                case "SB": return sbyte.Parse(v, CultureInfo.InvariantCulture);
                case "I16": return short.Parse(v, CultureInfo.InvariantCulture);
                case "U16": return ushort.Parse(v, CultureInfo.InvariantCulture);
                case "I32": return int.Parse(v, CultureInfo.InvariantCulture);
                case "U32": return uint.Parse(v, CultureInfo.InvariantCulture);
                case "I64": return long.Parse(v, CultureInfo.InvariantCulture);
                case "U64": return ulong.Parse(v, CultureInfo.InvariantCulture);
                case "Sg": return float.Parse(v, CultureInfo.InvariantCulture);
                case "Db": return double.Parse(v, CultureInfo.InvariantCulture);
                case "D": return decimal.Parse(v, CultureInfo.InvariantCulture);
                case "G": return Guid.Parse(v);
                case "Obj": return ReadObject(e);
                default: return v;
            }
        }

        private static PSObject ReadObject(XElement e)
        {
            XElement toString = e.Elements().FirstOrDefault(x => x.Name.LocalName == "ToString");
            XElement primitive = e.Elements().FirstOrDefault(x => x.Name.LocalName != "TN" && x.Name.LocalName != "TNRef"
                && x.Name.LocalName != "ToString" && x.Name.LocalName != "Props" && x.Name.LocalName != "MS");
            PSObject result = new PSObject(primitive != null && primitive.Name.LocalName != "LST" && primitive.Name.LocalName != "DCT"
                ? Read(primitive) : toString?.Value);
            foreach (XElement property in e.Elements().Where(x => x.Name.LocalName == "Props" || x.Name.LocalName == "MS").SelectMany(x => x.Elements()))
            {
                result.Properties.Add(new PSPropertyInfo((string)property.Attribute("N"), Read(property)));
            }
            return result;
        }
    }
}

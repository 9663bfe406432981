using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers
{
    /// <summary>
    /// Reads the licence file: the SKUs and service plans that licence activities may name instead of
    /// their GUIDs.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// The licence file, beside this library: CSV with a header line and one row per service plan
        /// of a SKU, in the columns Product_Display_Name, String_Id, GUID, Service_Plan_Name,
        /// Service_Plan_Id, Service_Plans_Included_Friendly_Names.
        /// </summary>
        public static string LicenseFilePath { get; set; } =
            Path.Combine(Path.GetDirectoryName(typeof(LicenseHelper).Assembly.Location), "Licenses.csv");

        /// <summary>
        /// The SKUs of the licence file with their service plans; none when there is no file (SKUs
        /// and plans are then given by GUID).
        /// </summary>
        public static async Task<List<SKU>> GetSKUsFromLicenseFile()
        {
            var skus = new List<SKU>();
            if (!File.Exists(LicenseFilePath))
            {
                return skus;
            }

            string[] lines;
            using (var reader = new StreamReader(LicenseFilePath))
            {
                lines = (await reader.ReadToEndAsync()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }

            foreach (var fields in lines.Skip(1).Select(ParseCsvLine).Where(f => f.Count >= 6))
            {
                if (!Guid.TryParse(fields[2], out Guid skuGuid)) continue;

                var sku = skus.FirstOrDefault(s => s.Guid == skuGuid);
                if (sku == null)
                {
                    sku = new SKU { Name = fields[0], StringId = fields[1], Guid = skuGuid };
                    skus.Add(sku);
                }

                if (Guid.TryParse(fields[4], out Guid planGuid))
                {
                    sku.ServicePlans.Add(new ServicePlan { Name = fields[3], Guid = planGuid, FriendlyName = fields[5] });
                }
            }

            return skus;
        }

        /// <summary>
        /// The fields of one CSV line; a quoted field may hold commas and doubled quotes.
        /// </summary>
        private static List<string> ParseCsvLine(string line)
        {
            var fields = new List<string>();
            var field = new System.Text.StringBuilder();
            bool quoted = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { fields.Add(field.ToString().Trim()); field.Clear(); }
                else field.Append(c);
            }

            fields.Add(field.ToString().Trim());
            return fields;
        }
    }
}

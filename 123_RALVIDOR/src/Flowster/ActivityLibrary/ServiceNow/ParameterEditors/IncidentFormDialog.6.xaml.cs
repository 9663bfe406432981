/*
 * Helpers for the incident dialog. One turns a JSON record response into a one-line summary, two
 * check sys_id and incident-number formats, and two work with the same four critical field names.
 * One of those forces the critical fields to required in the dialog's _schemaFields map.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Interaction logic for IncidentFormDialog.xaml
    /// </summary>
    public partial class IncidentFormDialog : Window
    {
        /// <summary>
        /// Never throws: any deserialization or dynamic-access failure falls into the catch and
        /// yields a fallback string.
        /// </summary>
        public static string FormatIncidentForDisplay(string response)
        {
            try
            {
                if (string.IsNullOrEmpty(response)) return "No data";

                var json = JsonConvert.DeserializeObject<dynamic>(response);
                // The record must sit under a top-level "result" property. Missing fields print
                // "N/A", so {"result":{"number":"INC0010001"}} gives "Incident INC0010001: N/A
                // (State: N/A, Priority: N/A)".
                if (json?.result == null) return "No incident data";

                var incident = json.result;
                var shortDesc = incident.short_description?.ToString() ?? "N/A";
                var number = incident.number?.ToString() ?? "N/A";
                var state = incident.state?.ToString() ?? "N/A";
                var priority = incident.priority?.ToString() ?? "N/A";

                return $"Incident {number}: {shortDesc} (State: {state}, Priority: {priority})";
            }
            catch
            {
                return "Unable to format incident data";
            }
        }

        public static bool IsValidSysId(string sysId)
        {
            return !string.IsNullOrEmpty(sysId) && sysId.Length == 32 &&
                   Regex.IsMatch(sysId, @"^[a-fA-F0-9]{32}$");
        }

        private bool IsValidIncidentNumber(string incidentId)
        {
            if (string.IsNullOrEmpty(incidentId)) return false;
            // Requires 3–4 letters then 6–10 digits, in any case, so "inc0010001" passes.
            return Regex.IsMatch(incidentId, @"^[A-Z]{3,4}\d{6,10}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Apply fallback logic for mandatory fields when schema lookup fails
        /// </summary>
        private void ApplyMandatoryFieldFallbackLogic()
        {
            var criticalFields = new[] { "short_description", "urgency", "impact", "caller_id" };
            
            foreach (var field in criticalFields)
            {
                // Names absent from the schema are skipped rather than added.
                if (_schemaFields.ContainsKey(field))
                {
                    _schemaFields[field].Required = true;
                }
            }
        }

        private bool IsCriticalField(string fieldName)
        {
            // This list repeats the names in ApplyMandatoryFieldFallbackLogic, so both must change
            // together.
            var criticalFields = new[] { "short_description", "urgency", "impact", "caller_id" };
            return criticalFields.Contains(fieldName);
        }
    }
}

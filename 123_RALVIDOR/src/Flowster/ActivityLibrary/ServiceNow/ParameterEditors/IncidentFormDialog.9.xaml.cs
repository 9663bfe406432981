/*
 * Holds the description of one incident form field as settable properties with no behaviour of its
 * own: its name, display text, input type, validation limits, default value, choice map and a
 * searchable-reference flag. The partial window declared beside it is the dialog that the incident
 * editor opens.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.CSharp.RuntimeBinder;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class IncidentField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public bool Required { get; set; }
        public int? MaxLength { get; set; }
        public string Placeholder { get; set; }
        public string DefaultValue { get; set; }
        public Dictionary<string, string> Choices { get; set; }
        public bool IsSearchableReference { get; set; }
    }

    public partial class IncidentFormDialog : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
    }
}

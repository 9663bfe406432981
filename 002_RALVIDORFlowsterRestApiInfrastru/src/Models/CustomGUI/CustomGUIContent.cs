using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI
{
    /// <summary>
    /// The parameters' custom form layout of one workflow version, stored as JSON: groups of rows
    /// of parameters. Fields this model does not name are kept in Other, so reading and writing a
    /// layout back loses nothing.
    /// </summary>
    public class CustomGUIContent
    {
        public int TimestampId { get; set; }
        public List<CustomGUIGroup> Groups { get; set; } = new List<CustomGUIGroup>();
        /// <summary>The form's width, in percent of the page (the designer posts it with the layout).</summary>
        public int ModalWidth { get; set; } = 80;

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class CustomGUIGroup
    {
        public int Id { get; set; }
        public int OrderIndex { get; set; }
        public List<CustomGUIRow> Rows { get; set; } = new List<CustomGUIRow>();

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class CustomGUIRow
    {
        public int OrderIndex { get; set; }
        public int ColumnsLength { get; set; }
        public List<CustomGUIParameter> Parameters { get; set; } = new List<CustomGUIParameter>();

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }

    public class CustomGUIParameter
    {
        public int Id { get; set; }
        public int ColumnWidth { get; set; }
        /// <summary>The column of its row the parameter stands in (from 0).</summary>
        public int ColOrderIndex { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }
    }
}

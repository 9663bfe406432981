/*
 * Table widget data: a label, Columns as a single string, and rows as lists of cell strings.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class TableViewModel : DataViewModel
    {
        public string TableLabel { get; set; }
        public string Columns { get; set; }
        public List<List<string>> Result { get; set; }
    }
}

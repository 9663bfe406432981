/*
 * Carries grid data as an untyped object, together with its column names and a separator string.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class GridDatasourceVM
    {
        public object Datasource { get; set; }
        public List<string> Columns { get; set; }
        public string Separator { get; set; }
    }
}

/*
 * Plain settable record for one parameter's checks: a regular expression with a test value and a
 * custom message, a visibility expression, and a list of WfParameterConfigTranslation rows.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters
{
    public class VisibilityExpressionVM
    {
        public int Id { get; set; }

        public string RegularExpression { get; set; }

        public string VisibilityExpression { get; set; }

        public string TestValue { get; set; }

        public string CustomRegexMessage { get; set; }

        public List<WfParameterConfigTranslation> WfParameterConfigTranslations { get; set; }
    }
}

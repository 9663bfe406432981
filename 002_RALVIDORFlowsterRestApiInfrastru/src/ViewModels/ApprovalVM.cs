/*
 * Carries an encrypted string, a comment, and parameters keyed by name whose values may be of any
 * type.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ApprovalVM
    {
        public string Encrypted { get; set; }
        public string Comment { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}

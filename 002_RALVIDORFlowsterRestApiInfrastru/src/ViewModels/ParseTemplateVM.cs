/*
 * Input for parsing an email template for a user.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParseTemplateVM
    {
        public string EmailTemplateType { get; set; }
        /// <summary>
        /// Tuple element names are not kept at runtime, so each pair is read as Item1 and Item2.
        /// </summary>
        public List<(string, string)> Wildcards { get; set; }
        public string Language { get; set; }
        public int? UserId { get; set; }
        public string UserIdentifier { get; set; }
        public string UserDomain { get; set; }
    }
}

/*
 * Holds a lookup request: an LDP string, a filter, an attribute, and which properties to display
 * and which to send.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ADValuesVM
    {
        public string LDP { get; set; }
        public string Filter { get; set; }
        public string Attribute { get; set; }
        public string DisplayProperty { get; set; }
        public string SentProperty { get; set; }
    }
}

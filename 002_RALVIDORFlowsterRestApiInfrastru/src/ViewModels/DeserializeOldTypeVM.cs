/*
 * Pairs an XML string with the Type it is to be deserialized into.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DeserializeOldTypeVM
    {
        public string XML { get; set; }

        public Type ToType { get; set; }
    }
}

/*
 * Pairs a style string and a theme type with an optional user id.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CustomThemeVM
    {
        public int? UserId { get; set; }
        public string Style { get; set; }
        public CustomThemeType Type { get; set; }
    }
}

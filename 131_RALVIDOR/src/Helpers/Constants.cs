/*
 * Shared day-first date format strings (plain, with seconds, and with milliseconds), plus a
 * one-character separator string.
 */
namespace RALVIDOR.Helpers
{
    public static class Constants
    {
        public static readonly string DefaultDateFormat = "dd/MM/yyyy";
        public static readonly string DefaultFullDateFormat = "dd/MM/yyyy HH:mm:ss";
        public static readonly string DefaultFullDateFormatMiliseconds = "dd/MM/yyyy HH:mm:ss.fff";        
        public static readonly string DefaultSeparator = "»";        
    }
}

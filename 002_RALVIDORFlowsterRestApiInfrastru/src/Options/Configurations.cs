/*
 * Options class holding the platform GUID as text.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Options
{
    public class Configurations
    {
        public string PlatformGuid { get; set; }
    }
}

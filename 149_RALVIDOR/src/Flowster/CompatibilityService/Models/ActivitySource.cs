/*
 * Lists where an activity comes from: Flowster, system or custom.
 */
namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    public enum ActivitySource
    {
        Flowster,
        System,
        Custom
    }
}

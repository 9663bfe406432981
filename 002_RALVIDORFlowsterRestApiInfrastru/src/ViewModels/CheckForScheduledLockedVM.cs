/*
 * Both ids are nullable, so either one may be left unset.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CheckForScheduledLockedVM
    {
        public int? DisplayNameId { get; set; }
        public int? VersionId { get; set; }
    }
}

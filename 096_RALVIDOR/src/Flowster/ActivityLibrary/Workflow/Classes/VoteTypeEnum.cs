/*
 * Holds VoteTypeEnum, a two-value vote choice of yes or no.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes
{
    public enum VoteTypeEnum { yes, no }


}

/*
 * Names three operations, Create, Update and Get, numbered 0 to 2 by default.
 */
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    public enum ChangeAction
    {
        Create,
        Update,
        Get
    }
}

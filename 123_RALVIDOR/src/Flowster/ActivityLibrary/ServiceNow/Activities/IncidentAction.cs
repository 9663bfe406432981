/*
 * Names four operations, Create, Update, Get and Delete, numbered 0 to 3 by default.
 */
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    public enum IncidentAction
    {
        Create,
        Update,
        Get,
        Delete
    }
}

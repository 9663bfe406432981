/*
 * Names four operations, Create, Update, Get and Search, numbered 0 to 3 by default.
 */
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    public enum KnowledgeAction
    {
        Create,
        Update,
        Get,
        Search
    }
}

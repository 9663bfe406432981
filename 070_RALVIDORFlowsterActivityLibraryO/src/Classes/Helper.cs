using System;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes
{
    /// <summary>
    /// Turns the Connection a step receives into the Orchestrator service context it queries.
    /// </summary>
    public class Helper
    {
        public static OrchestratorContext CheckPersistanceConnection(object connection)
        {
            OrchestratorContext context = connection as OrchestratorContext;
            if (context == null)
            {
                throw new Exception("The connection is not an Orchestrator connection. Use the output of a Connect To Orchestrator activity");
            }
            return context;
        }

        /// <summary>
        /// The context handed on by the connect step is kept for the next steps; changes a failed
        /// step left pending are dropped so they aren't sent by the next SaveChanges.
        /// </summary>
        public static void CloseConnection(object connection, OrchestratorContext context)
        {
            if (context == null)
            {
                return;
            }
            foreach (var entity in context.Entities)
            {
                if (entity.State != System.Data.Services.Client.EntityStates.Unchanged)
                {
                    context.Detach(entity.Entity);
                }
            }
        }
    }
}

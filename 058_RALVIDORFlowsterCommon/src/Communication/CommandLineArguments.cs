using System;

namespace RALVIDOR.Flowster.Common.Communication
{
    /// <summary>
    /// Members have no explicit values, so their numbers follow declaration order. Inserting or
    /// reordering members changes the number of every later member.
    /// </summary>
    public enum CommandLineArguments
    {

        CheckoutMode,
        
        /// <summary>
        /// the ID that a workflow is open by
        /// </summary>
        WorkflowTimestampID,

        /// <summary>
        /// true means if workflow already open then bring it on screen, false means this is the second time you're asking to open
        /// </summary>
        CheckOut,

        /// <summary>
        /// true if the forst guy is requesting to open read only mode
        /// </summary>
        CheckoutReadOnly,

        IsNewWorkflow,

        Guid,

        CheckoutID

    }
}

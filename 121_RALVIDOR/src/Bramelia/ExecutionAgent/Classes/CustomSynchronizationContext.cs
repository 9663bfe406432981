/*
 * A synchronization context whose Post runs each callback on the thread pool via Task.Run instead
 * of on the posting thread.
 */
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
	internal class CustomSynchronizationContext : System.Threading.SynchronizationContext
	{
		public CustomSynchronizationContext()
		{

		}
		public async override void Post(System.Threading.SendOrPostCallback d, object state)
		{
			await Task.Run(() => { d(state); });
		}

	}
}

/*
 * An IAsyncResult that is finished as soon as it is built, for a store that does its work
 * synchronously inside a Begin method. End ignores its argument and always returns true.
 */
using System;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
	class CompletedAsyncResult<T> : IAsyncResult
	{
		private bool v;
		private AsyncCallback callback;
		private object state;

		public CompletedAsyncResult(bool v, AsyncCallback callback, object state)
		{
			this.v = v;
			this.callback = callback;
			this.state = state;
		}

		public static bool End(IAsyncResult result)
		{
			return true;
		}

		public bool IsCompleted
		{
			get { return true; }
		}

		public System.Threading.WaitHandle AsyncWaitHandle
		{
			get { throw new NotImplementedException(); }
		}

		public object AsyncState
		{
			get { throw new NotImplementedException(); }
		}

		public bool CompletedSynchronously
		{
			get { return true; }
		}
	}
}

using System;
using System.ComponentModel;
using System.Threading;
using GaldaLor.Validate;

namespace GaldaLor
{
    /// <summary>
    /// This delegate is used for asynchronous invoke.
    /// </summary>
    /// <typeparam name="T">The result type.</typeparam>
    /// <param name="e">The event argument.</param>
    public delegate void NaApiInvokeCompletedEventHandler<T>(object sender, NaApiInvokeCompletedEventArgs<T> e);

    /// <summary>
    /// This delegate is used for async invoke.
    /// </summary>
    public delegate void NaApiProgressChangedEventHandler(NaApiProgressChangedEventArgs e);

    /// <summary>
    /// This class represents the event arguments used by the InvokeCompleted event.
    /// </summary>
    /// <typeparam name="T">The result type for the asynchronous Invoke.</typeparam>
    public class NaApiInvokeCompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        private T resultValue;

        /// <summary>
        /// Gets the result.
        /// </summary>
        public T Result
        {
            get { return resultValue; }
        }

        /// <summary>
        /// Result is default(T) when Error is set; reading Result does not rethrow Error.
        /// </summary>
        public NaApiInvokeCompletedEventArgs(
            T result,
            Exception error,
            bool cancelled,
            object userState)
            : base(error, cancelled, userState)
        {
            resultValue = result;
        }
    }

    /// <summary>
    /// This class represents the event arguments used by the ProgressChanged event.
    /// </summary>
    public class NaApiProgressChangedEventArgs : ProgressChangedEventArgs
    {
        public NaApiProgressChangedEventArgs(int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
        }
    }
    
    /// <summary>
    /// Base class for all API add-ins
    /// </summary>
    /// <typeparam name="T">The type of the output of the API, in case of succuss.</typeparam>
    public abstract class NaApi<T>
    {
        /// <summary>
        /// event to indicate ProgressChanged.
        /// </summary>
        public event NaApiProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Occurs when the Async call completes
        /// </summary>
        public event NaApiInvokeCompletedEventHandler<T> InvokeCompleted;

        /// <summary>
        /// Delegate to handle progress changed event
        /// </summary>
        private SendOrPostCallback onProgressReportDelegate;

        /// <summary>
        /// Delegate to handle completed event
        /// </summary>
        private SendOrPostCallback onCompletedDelegate;

        /// <summary>
        /// Delegate used to invoke WorkerEventHandler
        /// </summary>
        /// <param name="server">the server object</param>
        /// <param name="asyncOp">the AsyncOperation object</param>
        private delegate void WorkerEventHandler(INaServer server, AsyncOperation asyncOp);

        /// <summary>
        /// Constructor for NaApi. This is exposed only for internal use.
        /// </summary>
        public NaApi()
        {
            // InitializeDelegates is virtual; an override runs before the derived class's
            // constructor body, so it cannot rely on fields set there.
            InitializeDelegates();
        }
        
        /// <summary>
        /// Initialize the delegates for progress and complete.
        /// </summary>
        protected virtual void InitializeDelegates()
        {
            // These callbacks are posted through AsyncOperation, so handlers run on the
            // synchronization context captured when InvokeAsync was called.
            onProgressReportDelegate = new SendOrPostCallback(ReportProgress);
            onCompletedDelegate = new SendOrPostCallback(CompleteInvoke);
        }

        /// <summary>
        /// A protected implementation helper class to report progress
        /// </summary>
        /// <param name="state">the user state</param>
        private void ReportProgress(object state)
        {            
            // Any state that is not NaApiProgressChangedEventArgs reaches handlers as null.
            NaApiProgressChangedEventArgs e = state as NaApiProgressChangedEventArgs;
            OnProgressChanged(e);
        }

        /// <summary>
        /// Raise the event with the given argument.
        /// </summary>
        /// <param name="e">the event argument.</param>
        protected void OnProgressChanged(NaApiProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(e);
            }
        }
        
        /// <summary>
        /// A protected implemenation helper class to report Completion
        /// </summary>
        /// <param name="state">the user state</param>
        private void CompleteInvoke(object state)
        {
            NaApiInvokeCompletedEventArgs<T> e = state as NaApiInvokeCompletedEventArgs<T>;
            OnInvokeCompleted(e);
        }

        /// <summary>
        /// Raise the event with the argument.
        /// </summary>
        /// <param name="e">the event argument.</param>
        protected void OnInvokeCompleted(NaApiInvokeCompletedEventArgs<T> e)
        {
            if (InvokeCompleted != null)
            {
                InvokeCompleted(this, e);
            }
        }

        /// <summary>
        /// Method to determine if the task has been Cancelled.
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private Boolean TaskCanceled(object taskId)
        {
            return false;
        }

        /// <summary>
        /// Core Invoke method that resides in a separate thread.
        /// </summary>
        /// <param name="server">The Server object on which the method is To be Invoked</param>
        /// <param name="asyncOp">Async Operation object to track progress.</param>
        private void InvokeWorker(INaServer server, AsyncOperation asyncOp)
        {
            // Runs on a thread-pool thread. Every exception from Invoke is caught and handed to
            // InvokeCompleted, so none escapes the worker; on error the result stays default(T).
            Exception e = null;
            T result = default(T);

            if (!TaskCanceled(asyncOp.UserSuppliedState))
            {
                try
                {
                    result = Invoke(server);
                }
                catch (Exception ex)
                {
                    e = ex;
                }
            }

            this.CompletionMethod(server, result, e, TaskCanceled(asyncOp.UserSuppliedState), asyncOp);
        }

        /// <summary>
        /// Completion method for Async Operations.
        /// </summary>
        /// <param name="server">The Server Object on which the method is invoked.</param>
        /// <param name="result">The result of the Invoked operation.</param>
        /// <param name="exception">Any exception that might have occured during the invoke method.</param>
        /// <param name="canceled">True if the task was cancelled, False otherwise.</param>
        /// <param name="asyncOp">Async Operation object to track progress.</param>
        private void CompletionMethod(INaServer server, T result, Exception exception, bool canceled, AsyncOperation asyncOp)
        {
            NaApiInvokeCompletedEventArgs<T> e = new NaApiInvokeCompletedEventArgs<T>(result, exception, canceled, asyncOp.UserSuppliedState);
            // PostOperationCompleted ends the operation; posting on it again throws
            // InvalidOperationException.
            asyncOp.PostOperationCompleted(onCompletedDelegate, e);
        }

        /// <summary>
        /// Method to Invoke an ApiM essage, Synchronous.
        /// </summary>
        /// <param name="server">The Server object on which the method is To be Invoked</param>
        /// <returns></returns>
        public T Invoke(INaServer server)
        {
            // The API object itself is the request that gets serialized; T is the reply type it is
            // parsed into.
            T response = (T)server.Invoke(this, typeof(T));
            
            ApiResult result = response as ApiResult;
            // Any status other than "passed" becomes the exception from CreateErrnoException;
            // replies that are not ApiResult skip this check.
            if (result != null && !result.APIStatus.Equals("passed"))
            {
                throw ApiResult.CreateErrnoException(result);
            }
            return response;
        }

        /// <summary>
        /// Method to Invoke an Api, Asynchronous.
        /// </summary>
        /// <param name="server">The Server object on which the method is To be Invoked</param>
        /// <param name="taskId">A unique Task Id that is used to report progress.</param>
        public virtual void InvokeAsync(INaServer server, object taskId)
        {                        
            // CreateOperation captures the caller's synchronization context, so call this from the
            // thread that should receive InvokeCompleted. taskId comes back as UserState;
            // uniqueness is not checked here.
            AsyncOperation operation = AsyncOperationManager.CreateOperation(taskId);            
            WorkerEventHandler invoker = new WorkerEventHandler(this.InvokeWorker);
            // Delegate BeginInvoke runs on .NET Framework; .NET Core does not support it.
            invoker.BeginInvoke(server, operation,null,null);
        }

        /// <summary>
        /// Run validation tests on the API input arguments.
        /// </summary>
        public void Validate()
        {
            // Throws one ValidationException listing every error found, after all checks have run.
            new ValidationEngine().Validate(this);
        }
    }
}

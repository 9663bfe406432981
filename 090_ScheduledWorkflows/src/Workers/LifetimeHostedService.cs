/*
 * Writes an information log entry at each stage of the host's lifetime: started, stopping and
 * stopped. StartAsync only hooks three callbacks onto the application lifetime tokens, and those
 * callbacks do the logging later when the host signals each stage. StopAsync does no work.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Workers
{
    internal class LifetimeHostedService : IHostedService
    {
        private readonly ILogger<LifetimeHostedService> _logger;
        private readonly IApplicationLifetime _applicationLifetime;

        public LifetimeHostedService(ILogger<LifetimeHostedService> logger, IApplicationLifetime applicationLifetime)
        {
            _logger = logger;
            _applicationLifetime = applicationLifetime;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            // Registering during StartAsync comes before the host signals ApplicationStarted, so
            // OnStarted still runs; a token that is already cancelled runs its callback straight
            // away.
            _applicationLifetime.ApplicationStarted.Register(OnStarted);
            _applicationLifetime.ApplicationStopping.Register(OnStopping);
            _applicationLifetime.ApplicationStopped.Register(OnStopped);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Nothing to release here; the stop messages come from the token callbacks instead.
        /// </summary>
        public Task StopAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private void OnStarted()
        {
            _logger.LogInformation("Application has successfully started.");
        }

        private void OnStopping()
        {
            _logger.LogInformation("Application will stop in 5 seconds!");
        }

        private void OnStopped()
        {
            _logger.LogInformation("Application has been stopped.");
        }
    }
}

/*
 * Contract describing a monitored service or device: credentials for optional impersonation, ping
 * time, address, endpoint and connection string. It also holds a dependency tree and design-pool
 * libraries.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Services;
using RALVIDOR.Flowster.CompatibilityService.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IComponentStatusService
    {
        bool Impersonation { get; set; }
        string User { get; set; }
        string Password { get; set; }
        string Domain { get; set; }
        string Name { get; set; } //service/device name
        double PingTime { get; set; }
        string IPAddress { get; set; }
        string Endpoint { get; set; } //used when device is connected through services
        string ConnectionString { get; set; } //used when checking for libraries

        /// <summary>
        /// Read-only observable form of the dependencies, suited to binding, kept alongside the
        /// settable list below.
        /// </summary>
        ObservableCollection<ComponentStatusService> DependenciesView { get; }
        List<ComponentStatusService> Dependencies { get; set; }

        List<DesignPoolLibrary> Libraries { get; set; }

        void UpdateDependency();

        /// <summary>
        /// Takes a ComponentStatusDependency, which is a different type from the
        /// ComponentStatusService items held in Dependencies.
        /// </summary>
        void AddDependency(ComponentStatusDependency dependency);
    }
}

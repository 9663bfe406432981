/*
 * Groups a set of configurations under one id, with a flag for overwriting existing configuration.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardGadgetConfigurationObjVM
    {
        public int Id { get; set; }
        public IEnumerable<DashboardGadgetConfigurationVM> Configurations { get; set; }
        public bool OverWriteConfig { get; set; }
    }
}

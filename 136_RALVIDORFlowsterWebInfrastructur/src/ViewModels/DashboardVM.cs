/*
 * A dashboard with its layout type number, active and default flags, and its gadget records, the
 * input that WidgetViewModel's constructor takes.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
	public class DashboardVM
	{		
		public int Id { get; set; }
		public string Name { get; set; }
		public int Type { get; set; }
		public bool IsActive { get; set; }
		public bool IsDefault { get; set; }
		public IEnumerable<DashboardGadgetVM> Gadgets { get; set; }
    }
}

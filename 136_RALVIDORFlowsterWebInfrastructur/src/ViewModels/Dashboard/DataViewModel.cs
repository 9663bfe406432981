/*
 * Base for dashboard widget data, giving each item an integer Id and a Guid.
 */
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class DataViewModel
    {
        public int Id { get; set; }
        public Guid Guid { get; set; }
    }
}

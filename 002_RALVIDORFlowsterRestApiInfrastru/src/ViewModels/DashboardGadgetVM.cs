/*
 * Gadget layout made of an id, a type, a configured flag, a grid row and column, and a size, with
 * explicit casts to and from the DashboardGadget entity.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardGadgetVM
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public bool IsConfigured { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public int SizeX { get; set; }
        public int SizeY { get; set; }
        /// <summary>
        /// Neither cast touches Configurations, so it is null after converting from an entity and
        /// is dropped when converting back.
        /// </summary>
        public IEnumerable<DashboardGadgetConfigurationVM> Configurations { get; set; }

        /// <summary>
        /// Unlike the configuration casts, both directions copy Id; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static explicit operator DashboardGadgetVM(DashboardGadget gadget)
        {
            return new DashboardGadgetVM()
            {
                Id = gadget.Id,
                Type = gadget.Type,
                IsConfigured = gadget.IsConfigured,
                Row = gadget.Row,
                Col = gadget.Col,
                SizeX = gadget.SizeX,
                SizeY = gadget.SizeY
            };
        }

        public static explicit operator DashboardGadget(DashboardGadgetVM gadget)
        {
            return new DashboardGadget()
            {
                Id = gadget.Id,
                Type = gadget.Type,
                IsConfigured = gadget.IsConfigured,
                Row = gadget.Row,
                Col = gadget.Col,
                SizeX = gadget.SizeX,
                SizeY = gadget.SizeY
            };
        }
    }
}

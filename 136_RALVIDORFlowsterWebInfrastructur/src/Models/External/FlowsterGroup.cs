/*
 * A named group with its member users.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.Models.External
{
    public class FlowsterGroup
    {
        public FlowsterGroup()
        {
            Users = new List<FlowsterUser>();
        }

        /// <summary>
        /// Users defaults to null here, unlike the parameterless constructor's empty list, so
        /// callers must check it before iterating.
        /// </summary>
        public FlowsterGroup(String id, String name, List<FlowsterUser> users = null)
        {
            Id = id;
            Name = name;
            Users = users;
        }

        public String Id { get; set; }
        public String Name { get; set; }
        public List<FlowsterUser> Users { get; set; }
    }
}

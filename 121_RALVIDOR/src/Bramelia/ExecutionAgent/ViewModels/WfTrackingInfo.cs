/*
 * Carries a workflow's tracking data: user id, workflow guid as text, named timestamps, a designer
 * flag and string triples for activity states.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ExecutionAgent.ViewModels
{
	public class WfTrackingInfo
	{
		public WfTrackingInfo()
		{
		}

		public int UserId { get; set; }
		public string Guid { get; set; }

		public List<KeyValuePair<string, DateTime>> Tracking { get; set; }
		public bool FromDesigner { get; set; }

		public List<(string, string, string)> ActivityStates { get; set; }

	}
}

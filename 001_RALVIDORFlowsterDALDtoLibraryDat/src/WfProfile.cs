/*
 * Plain data record with an id, descriptive text, a date, workflow name and version as strings
 * rather than numeric keys, serialized XML, and a custom GUI string; it holds no references to
 * other objects.
 */
using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfProfile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public DateTime Date { get; set; }
        public string WfName { get; set; }
        public string WfVersion { get; set; }
        public string SerializedXml { get; set; }
        /// <summary>
        /// Both dependency flags are nullable, so null is a third state that readers must treat
        /// separately from false.
        /// </summary>
        public bool? TriggerDependencyOnNext { get; set; }
        public bool? TriggerDependencyOnNextPerGroup { get; set; }
        public string CustomGui { get; set; }
    }
}

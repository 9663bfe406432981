/*
 * Request serialized as snapmirror-delete-schedule with one destination-location string, left out
 * of the XML if null; replies map to SnapmirrorDeleteScheduleResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "snapmirror-delete-schedule")]
    [Serializable]
    public class SnapmirrorDeleteSchedule : GaldaLor.NaApi<GaldaLor.Filer.Snapmirror.SnapmirrorDeleteScheduleResult>
    {
        [XmlElement("destination-location")]
        public string DestinationLocation { get; set; }
    }
}

/*
 * Reply for storage-array-update, whose results element may hold a nested array-profile mapped to
 * StorageArrayProfile; it stays null when that element is absent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageArray
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class StorageArrayUpdateResult : GaldaLor.ApiResult
    {
        [XmlElement("array-profile")]
        public GaldaLor.Filer.StorageArray.StorageArrayProfile ArrayProfile { get; set; }
    }
}

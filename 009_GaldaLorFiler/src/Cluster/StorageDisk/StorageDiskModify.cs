/*
 * Builds the request body for the "storage-disk-modify" call: a caller fills the three properties,
 * and the NaApi base, typed with StorageDiskModifyResult, ties the request to its reply, which is
 * an empty "results" element with no fields of its own. The setters only store values, and none of
 * them checks that DiskName is filled in.
 */
using System;

namespace GaldaLor.Filer.Cluster.StorageDisk
{
    /// <summary>
    ///<para>Set the disk attributes for the storage disk</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-disk-modify")]
    public partial class StorageDiskModify : NaApi<StorageDiskModifyResult>
    {
        /// <summary>
        /// Only DiskName is marked required in the property notes, yet a null string here is simply
        /// left out of the serialized request.
        /// </summary>
        private string DiskNameField;
        /// <summary>
        /// Nullable so that an unset flag is null instead of false, so callers must not read a
        /// missing value as "not foreign".
        /// </summary>
        private global::System.Nullable<bool> IsForeignField;
        private string SerialNumberField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk-name")]
        public string DiskName
        {
            get
            {
                return this.DiskNameField;
            }
            set
            {
                this.DiskNameField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: bool, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-foreign")]
        public global::System.Nullable<bool> IsForeign
        {
            get
            {
                return this.IsForeignField;
            }
            set
            {
                this.IsForeignField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber
        {
            get
            {
                return this.SerialNumberField;
            }
            set
            {
                this.SerialNumberField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class StorageDiskModifyResult : ApiResult
    {
    }
}

using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_lun-has-scsi-reservations.1.html">na_lun-has-scsi-reservations</a></para>
    /// </summary>
    [XmlRoot("lun-has-scsi-reservations")]
    public partial class LunHasScsiReservations : NaApi<LunHasScsiReservationsResult>
    {
        private string PathField;
        /// <summary>
        /// <para>The full path of the LUN you're checking for SCSI
        /// reservations.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("path")]        
        public string Path
        {
            // The full LUN path is required; a partial name does not identify the LUN.
            get { return this.PathField; }
            set { this.PathField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public LunHasScsiReservations() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class LunHasScsiReservationsResult : ApiResult
    {
        private Nullable<bool> IsReservationHeldField;
        /// <summary>
        /// <para>"true" if at least one SCSI reservation (SCSI-2
        /// reserve or SCSI-3 persistent reservation) is held
        /// on the LUN against at least one initiator.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("is-reservation-held")]        
        public Nullable<bool> IsReservationHeld
        {
            // True if any SCSI-2 reserve or SCSI-3 persistent reservation is held against at least
            // one initiator. Null means the element was absent, which is not the same as false.
            get { return this.IsReservationHeldField; }
            set { this.IsReservationHeldField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public LunHasScsiReservationsResult() : base() {}
    }
}

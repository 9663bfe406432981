/*
 * Lists the IPMI system boot option parameters as an internal enum.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes
{
    internal enum SystemBootOptionsParameter
    {
        /// <summary>
        /// Members get implicit values 0 through 7 in declaration order, so reordering renumbers
        /// them.
        /// </summary>
        SetInProgress,
        ServicePartitionSelector,
        ServicePartitionScan,
        BootFlagValidBitClearing,
        BootInfoAcknowledge,
        BootFlags,
        BootInitiatorInfo,
        BootInitiatorMailbox
    }
}

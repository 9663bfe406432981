using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// IsReference makes DataContractSerializer write each instance once and emit id references for
    /// repeats, so shared or cyclic graphs round-trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class JavascriptVariable_DTO
    {
        /// <summary>
        /// Id of javascript variable
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Name of the variable
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Id of the timestamp this variable belongs to
        /// </summary>
        [DataMember]
        public int Id_Timestamp { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Questions and answers defination.
    /// </summary>
    [DataContract]
    public class CQuestionAnswser
    {
        /// <summary>
        /// Question's text
        /// </summary>
        [DataMember]
        public string Question { get; set; }
        /// <summary>
        /// Answer's text.
        /// </summary>
        [DataMember]
        public string Answer { get; set; }
        /// <summary>
        /// Q&A's unique identifier
        /// </summary>
        [DataMember]
        public Int32 Id { get; set; }
        /// <summary>
        /// Is a predifined question?
        /// </summary>
        [DataMember]
        public bool IsPredifined { get; set; }

        /// <summary>
        /// Initialize a new instance of CQuestionAnswer
        /// </summary>
        public CQuestionAnswser()
        {
            // These defaults apply only to new. A deserialized answer with omitted members has
            // null strings. IsPredifined is always false unless it is set.
            Question = String.Empty;
            Answer = String.Empty;
            Id = 0;
        }
    }
}

/*
 * Data record of one vote, with a voter account string and a vote time for a timestamp id, plus a
 * back-reference to that WfTimestamp, which lists such votes in its WfTimestampActiveVotes
 * collection.
 */
using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfTimestampActiveVotes
    {
        public int Id { get; set; }
        public int IdTimestamp { get; set; }
        public string VoterSamaccount { get; set; }
        public DateTime VoteTimestamp { get; set; }

        public WfTimestamp WfTimestamp { get; set; }
    }
}

using System;

namespace QUALARA.Fennozo.Facade
{
    /// <summary>
    /// Outcome of one update run: when it started and ended, its result and, for a failed run, why.
    /// </summary>
    public class UpdateResultInfo
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public UpdateResult UpdateResultStatus { get; set; }
        public UpdateFailedReason UpdateFailedStatus { get; set; }
    }
}

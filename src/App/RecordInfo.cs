/*
 * What the server answers for the trainer queue: the trainers already boosted and those that may
 * still be boosted.
 */
using System.Collections.Generic;

namespace App
{
    public sealed class RecordInfo
    {
        public List<TrainerEntry4> Boosted { get; set; }

        public List<TrainerEntry4> EligibleForBoost { get; set; }
    }
}

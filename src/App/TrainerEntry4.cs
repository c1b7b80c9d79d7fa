/*
 * One trainer request in the trainer queue as the server lists it: its name, its state in the
 * queue, what boosting it costs, and the title it is for. The requests page marks the boosted
 * ones.
 */
namespace App
{
    public sealed class TrainerEntry4
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The queue state the server reports; the queue is sorted and filtered by it.
        /// </summary>
        public string Status { get; set; } = string.Empty;

        public bool IsBoosted { get; set; }

        /// <summary>
        /// The coins that boosting this trainer costs in all.
        /// </summary>
        public int BoostRC { get; set; }

        /// <summary>
        /// The id of the title the trainer is for; the boost call names the trainer by it.
        /// </summary>
        public int Titleidref { get; set; }
    }
}

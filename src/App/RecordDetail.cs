/*
 * What the server answers for the funding requests: the campaigns.
 */
using System.Collections.Generic;

namespace App
{
    public sealed class RecordDetail
    {
        public List<FundingGame> Requests { get; set; }
    }
}

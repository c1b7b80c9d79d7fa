using System.Collections.Generic;

/// <summary>
/// Returns 1 only when both start and end are later, and -1 only when both are earlier. Anything
/// else is 0, so [1,10] and [2,5] compare equal because one contains the other.
/// </summary>
public sealed class RangeComparer : IComparer<TimeSpan2> {
    public int Compare(TimeSpan2 x, TimeSpan2 y) {
        if(x.Start > y.Start && x.End > y.End)
            return 1;
        if(x.Start < y.Start && x.End < y.End)
            return -1;
        return 0;
    }

}

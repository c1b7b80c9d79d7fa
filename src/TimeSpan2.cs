using System;
using System.Windows;

public struct TimeSpan2 : IRange<DateTime>
{
    public TimeSpan2(DateTime start)
    {
        this.Start = start;
        End = start;
    }

    public TimeSpan2(DateTime start, DateTime stop)
    {
        this.Start = start;
        this.End = stop;
    }

    public DateTime Start { get; set; }

    public DateTime End { get; set; }

    public double GetElapsedMilliseconds()
    {
        return (End - Start).TotalMilliseconds;
    }
}

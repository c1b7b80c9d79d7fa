/*
 * A range of values given by its start and its end, such as the time span TimeSpan2 covers.
 */
public interface IRange<T>
{
    T Start { get; }

    T End { get; }
}

/*
 * The rule a value search compares memory values by: equal to the value, greater, smaller,
 * strictly between the value and an upper value, or not equal.
 */
public enum CompareMode
{
    ExactValue,
    BiggerThan,
    SmallerThan,
    ValueBetween,
    NotEqual,
}

/*
 * The status an OperationResult<T0> keeps; nothing in the source names a member.
 */
public enum ErrorCode
{
}

/*
 * The base of OperationResult<T0>; nothing in the source shows its members.
 */
public abstract class ErrorBase
{
}

/*
 * The context a WeakLink keeps beside its two ends; nothing in the source shows what it holds.
 */
internal sealed class SessionState
{
}

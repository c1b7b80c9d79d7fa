/*
 * Plain data holders with public fields and no behaviour. They cover byte blocks with offset,
 * length and timestamp, weak links with a SessionState, int and long ranges and rectangles, name
 * and title pairs, a version number and a 4x4 grid of int fields.
 */
using System;

internal sealed class WeakLink
{
    /// <summary>
    /// Both ends are held through WeakReference, so either may be collected while the link still
    /// exists and must be checked before use.
    /// </summary>
    public WeakReference Target;
    public WeakReference Owner;
    public SessionState Context;
}

internal sealed class LinkHolder
{
    public WeakLink Link;
}

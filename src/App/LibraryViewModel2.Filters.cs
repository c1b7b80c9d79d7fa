/*
 * The store filter of the library screen (LibraryViewModel2.cs holds the rest of this class).
 */
using System;

namespace App
{
    internal sealed partial class LibraryViewModel2
    {
        [Flags]
        public enum PlatformFlags
        {
            None = 0,
            Steam = 1,
            Gog = 2,
            Epic = 4,
            Gamepass = 8,
        }
    }
}

/*
 * The ids under which the settings remember the notices the user asked not to see again
 * (UserSettings.IgnoredMessages).
 */
using System;

namespace App
{
    internal static class PackageIds
    {
        /// <summary>
        /// The notice that no folder for standalone trainers is set.
        /// </summary>
        public static readonly Guid PackageGuid = new Guid("5c3a8e51-2f8a-4f6e-9d0b-6a1e7c2b9f40");
    }
}

/*
 * Further ids under which the settings remember the notices the user has seen
 * (UserSettings.IgnoredMessages), like PackageIds.
 */
using System;

namespace App
{
    internal static class GuidConstants
    {
        /// <summary>
        /// The notice shown when the preview channel is picked on the requests page.
        /// </summary>
        public static readonly Guid SecondaryGuid = new Guid("4e5b88f4-a91e-4bdc-9813-77e2f083d425");
    }
}

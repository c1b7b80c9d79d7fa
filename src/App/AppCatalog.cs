/*
 * The games installed on this machine, found once by GamePassScanner; lock SyncRoot while reading
 * or changing InstalledGames.
 */
using System.Collections.Generic;

namespace App
{
    internal static class AppCatalog
    {
        public static readonly object SyncRoot = new object();

        public static readonly List<GameViewModel> InstalledGames = GamePassScanner.GetInstalledGames();
    }
}

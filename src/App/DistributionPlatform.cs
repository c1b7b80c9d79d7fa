/*
 * The store an installed game comes from.
 */
namespace App
{
    public enum DistributionPlatform
    {
        Steam,
        GOG,
        EPIC,
        GamePass,
    }
}

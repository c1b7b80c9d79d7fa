/*
 * The stores a game is sold in, numbered as the server numbers them (FundingGame.DistIDRef); the
 * settings keep a title's chosen store by this number.
 */
namespace App
{
    public enum DistributionPlatform2
    {
        None = 0,
        Steam = 1,
        GOG = 2,
        EAPlay = 3,
        WindowsStore = 4,
        UbisoftConnect = 5,
        UbisoftPlus = 6,
        Retail = 7,
        Oculus = 8,
        Bethesda = 9,
        XboxGamePass = 10,
        Epic = 11,
        RockstarLauncher = 12,
    }
}

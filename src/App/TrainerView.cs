/*
 * How the trainer page lays out its cheats; the settings keep the user's choice.
 */
namespace App
{
    public enum TrainerView
    {
        Default,
    }
}

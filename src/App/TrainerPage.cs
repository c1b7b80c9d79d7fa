/*
 * The pages of the trainer page that TrainerPageViewModel.SelectedTrainerPage switches between.
 */
namespace App
{
    public enum TrainerPage
    {
        Cheats,
        Settings,
        Readme,
        Debug,
    }
}

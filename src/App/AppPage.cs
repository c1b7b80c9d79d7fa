/*
 * The pages of the main window that MainViewModel.SelectedPage switches between.
 */
namespace App
{
    public enum AppPage
    {
        Home,
        Trainers,
        Requests,
    }
}

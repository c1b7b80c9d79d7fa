/*
 * The trainer page's state that the other half of this class (TrainerPageViewModel.cs) and the
 * rest of the program use.
 */
using App;

public sealed partial class TrainerPageViewModel : ViewModelBase
{
    private TrainerPage selectedTrainerPage;

    /// <summary>
    /// The page of the trainer page that is shown.
    /// </summary>
    public TrainerPage SelectedTrainerPage
    {
        get => selectedTrainerPage;
        set
        {
            selectedTrainerPage = value;
            OnPropertyChanged();
        }
    }
}

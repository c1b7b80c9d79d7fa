/*
 * Holds the number of credits the user picks and submits it through SessionHost together with the
 * account and reference ids. IsSubmitting is true while the call is awaited. Each property raises
 * a change notification only when its value really changes. On a true result the session's card
 * view is refreshed, a confirmation is shown and the default command runs. On a false result only
 * a message is shown.
 */
using System;
using System.Threading.Tasks;

#nullable disable
namespace App
{
  public sealed class CreditSubmissionViewModel : ViewModelBase
  {
    internal int accountId;
    internal int referenceId;
    internal FundingGame session;
    private int maxCredits;
    private bool isSubmitting;
    private int credits;

    public int MaxCredits
    {
      get => this.maxCredits;
      set
      {
        if (value == this.maxCredits)
          return;
        this.maxCredits = value;
        this.OnPropertyChanged(StringTable2.GetString(-1980167123));
      }
    }

    public bool IsSubmitting
    {
      get => this.isSubmitting;
      set
      {
        if (value == this.isSubmitting)
          return;
        this.isSubmitting = value;
        this.OnPropertyChanged(StringTable2.GetString(-1980106824));
      }
    }

    public int Credits
    {
      get => this.credits;
      set
      {
        if (value == this.credits)
          return;
        this.credits = value;
        this.OnPropertyChanged(StringTable2.GetString(-1980167106));
      }
    }

    private async void SubmitRequest(object parameter)
    {
      this.IsSubmitting = true;
      object[] arguments = new object[] { this.accountId, this.Credits, this.referenceId };
      bool succeeded = await (Task<bool>) SessionHost.GetSharedInstance().Invoke(SessionHost.GetContext(), "7Roi`.mZEd", arguments);
      if (!succeeded)
      {
        Dialogs.ShowMessage(StringTable2.GetString(-1980167088), string.Empty);
      }
      else
      {
        // session may be null; the confirmation and the default command still run then.
        this.session?.RefreshCardView();
        Dialogs.ShowInformation(StringTable2.GetString(-1980167165), string.Empty);
        CommandHub.DefaultCommand.Execute(null, null);
      }
      this.IsSubmitting = false;
    }

    /// <summary>
    /// If Credits already equals MaxCredits, no change notification is raised.
    /// </summary>
    private void SetToMax(object parameter) => this.Credits = this.MaxCredits;

    public RelayCommand SubmitRequestCommand => new RelayCommand(new Action<object>(this.SubmitRequest), null);

    public RelayCommand SetToMaxCommand => new RelayCommand(new Action<object>(this.SetToMax), null);
  }
}

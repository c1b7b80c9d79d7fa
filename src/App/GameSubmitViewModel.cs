/*
 * Backs a game-submission form that holds the game name, the chosen distribution platform and a
 * busy flag. Its command sends the name and the choice to the verification-request endpoint and
 * reports the result in a dialog. A change to GameName raises both a property change and an error
 * change, so the view reads GetPropertyError again, and HasError reuses the same check. The
 * command sets IsSubmitting before the request and clears it when the result has been handled.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace App
{
    /// <summary>
    /// Provides the view model for submitting a game for distribution verification, with input validation.
    /// </summary>
    public sealed class GameSubmitViewModel : NotifyingBase
    {
        public GameSubmitViewModel() : base() { }

        /// <summary>
        /// Matches only strings of one or more ASCII letters, digits and spaces, so an empty name
        /// fails.
        /// </summary>
        private static readonly Regex AlphaNumericRegex = new(@"^[a-zA-Z0-9 ]+$");

        private int _requestNumber;

        /// <summary>
        /// The distribution platform chosen by the user.
        /// </summary>
        public int DistributionChoice
        {
            get => _requestNumber;
            set
            {
                if (value == _requestNumber)
                    return;

                _requestNumber = value;
                OnPropertyChanged(nameof(DistributionChoice));
            }
        }

        private string _gameName = string.Empty;

        /// <summary>
        /// Game name of the project.
        /// </summary>
        public string GameName
        {
            get => _gameName;
            set
            {
                // Setting the same text returns early, so no change or error notification fires.
                if (value == _gameName)
                    return;

                _gameName = value;
                OnPropertyChanged(nameof(GameName));
                // Signals that the error state of GameName may have changed, so its error can be
                // read again.
                RaiseErrorsChanged();
            }
        }

        private bool _isSubmitting;
        /// <summary>
        /// Whether the submit button is being pressed or not, true if being pressed.
        /// </summary>
        public bool IsSubmitting
        {
            get => _isSubmitting;
            set
            {
                if (value == _isSubmitting)
                    return;

                _isSubmitting = value;
                OnPropertyChanged(nameof(IsSubmitting));
            }
        }


        /// <summary>
        /// The property is expression-bodied, so each read builds a new RelayCommand.
        /// </summary>
        public RelayCommand SubmitRequestCommand => new(async _ =>
        {
            IsSubmitting = true;
            int request = DistributionChoice;
            // A choice outside 0 to 11 is only logged through HashUtil.LogWarning, and the request
            // is still sent with that value.
            if (request is < 0 or > 11)
                HashUtil.LogWarning(request);

            // Sends GameName and DistributionChoice as an object array to the URL from
            // GetVerificationRequestsUrl and awaits a boolean result.
            bool success = await (Task<bool>)SessionHost.GetSharedInstance().SendRequest(
                SessionHost.GetVerificationRequestsUrl(),
                "7Rojo3C,nr",
                new object[] { GameName, DistributionChoice }
            );

            if (!success)
                Dialogs.ShowMessage("<strong>Verification Revision Request</strong> is returning an error.", string.Empty);

            else
            {
                Dialogs.ShowSuccess("Distribution request has been sent through Aurora! Please allow 48 hours for us to verify it.", string.Empty);
                // After a success, the default command from CommandHub runs.
                CommandHub.DefaultCommand.Execute(null, null);
            }
            // Reached after either outcome to clear the busy flag.
            IsSubmitting = false;
        }, null);

        /// <summary>
        /// Verifies if game name input is valid as an alphanumeral string without special characters.
        /// </summary>
        protected override string GetPropertyError(string nameProperty)
        {
            // Only GameName is validated, and every other property reports no error.
            if(nameProperty != nameof(GameName))
                return string.Empty;
            // An empty name, or any character other than an ASCII letter, digit or space, gives
            // the key "SelectedGameTitle"; for example, "Half-Life" fails on its hyphen.
            if(AlphaNumericRegex.Match(GameName).Success is false)
                return "SelectedGameTitle";
            if(GameName.Contains('\n') || GameName.Contains('\r'))
                return "SelectedGameTitleLine";
            return string.Empty;
        }

        /// <summary>
        /// Whether the game name input has an error.
        /// </summary>
        public override bool HasError => !string.IsNullOrEmpty(GetPropertyError(nameof(GameName)));
    }
}

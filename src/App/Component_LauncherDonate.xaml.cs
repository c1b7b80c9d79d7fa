/*
 * Opens the hyperlink's address in the system's default handler when it is clicked, and exposes a
 * Result that starts true plus a CloseAction for the host, through IDialogResult<bool>.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace App
{
    /// <summary>
    /// Component_LauncherDonate.xaml etkileşim mantığı
    /// </summary>
    public sealed partial class LinkDialog : Border, IDialogResult<bool>
    {
        
        private bool result = true;

        public LinkDialog()
        {
            // The view model is given this dialog instance itself.
            DataContext = new PaymentViewModel(this);
            InitializeComponent();
        }

        public bool Result
        {
            get => result;
            set => result = value;
        }

        private Action closeAction;

        public Action CloseAction
        {
            get
            {
                
                return closeAction;
            }
            set
            {
                
                closeAction = value;
            }
        }
        

        private void OnHelpLinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                var navigateArgs = e;
                // UseShellExecute must be true on .NET 6 to hand a URL to the shell; any exception
                // from the launch is caught and ignored, so a failed open leaves the panel
                // unchanged.
                Process.Start(new ProcessStartInfo(navigateArgs.Uri.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

    }
}

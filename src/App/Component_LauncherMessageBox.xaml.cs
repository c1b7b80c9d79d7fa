/*
 * Shows a message with a chosen set of buttons. The constructor stores the ConfirmChoice flags,
 * and the Has*Button properties test them for the markup to bind to. Each command records its
 * choice in Result and then calls CloseAction. The host must assign CloseAction before a button is
 * pressed, or the panel will not close.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace App
{
    /// <summary>
    /// Component_LauncherMessageBox.xaml etkileşim mantığı
    /// </summary>
    public sealed partial class MessageDialog : Border, IDialogResult<ConfirmChoice>
    {
        /// <summary>
        /// Flags for the buttons to show; this is zero after the parameterless constructor, so
        /// every Has*Button property is false.
        /// </summary>
        private ConfirmChoice buttons;
        private bool isPrimary;
        private bool isSecondary;
        /// <summary>
        /// Holds default(ConfirmChoice) until one of the four handlers runs.
        /// </summary>
        private ConfirmChoice result;
        private Action closeAction;

        
        public MessageDialog()
        {
            InitializeComponent();
        }
        public MessageDialog(string message, ConfirmChoice buttons, bool isPrimary = false)
        {
            DataContext = this;
            this.buttons = buttons;
            this.IsPrimary = isPrimary;
            InitializeComponent();
            messageText.Text = message;
        }

        /// <summary>
        /// Each test is true when buttons shares any bit with that flag; for example, passing Yes |
        /// No makes HasYesButton and HasNoButton true.
        /// </summary>
        public bool HasNoButton => (buttons & ConfirmChoice.No) != 0;
        public bool HasYesButton => (buttons & ConfirmChoice.Yes) != 0;
        public bool HasCancelButton => (buttons & ConfirmChoice.Cancel) != 0;
        public bool HasOkButton => (buttons & ConfirmChoice.Ok) != 0;

        public bool IsPrimary
        {
            get => isPrimary;
            set => isPrimary = value;
        }

        public bool IsSecondary
        {
            get => isSecondary;
            set => isSecondary = value;
        }

        /// <summary>
        /// Every read builds a new RelayCommand that wraps the matching handler.
        /// </summary>
        public RelayCommand OkCommand => new RelayCommand(OnOk, null);

        public RelayCommand YesCommand => new RelayCommand(OnYes, null);

        public RelayCommand NoCommand => new RelayCommand(OnNo, null);

        public RelayCommand CancelCommand => new RelayCommand(OnCancel, null);

        public ConfirmChoice Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }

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

        private void OnOk(object _)
        {
            Result = ConfirmChoice.Ok;
            // Result is set before CloseAction runs, so a host that reads Result on close sees the
            // choice; with no CloseAction the choice is kept but nothing closes.
            CloseAction?.Invoke();
        }

        private void OnYes(object _)
        {
            Result = ConfirmChoice.Yes;
            CloseAction?.Invoke();
        }

        private void OnNo(object _)
        {
            Result = ConfirmChoice.No;
            CloseAction?.Invoke();
        }

        private void OnCancel(object _)
        {
            Result = ConfirmChoice.Cancel;
            CloseAction?.Invoke();
        }
    }
}

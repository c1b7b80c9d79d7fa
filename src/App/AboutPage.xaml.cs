using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Navigation;

namespace App
{
	public sealed partial class AboutPage : UserControl, IComponentConnector
	{
		internal AboutPage pageRoot;

		internal RadioButton radioOne;

		internal RadioButton radioTwo;

		internal RadioButton radioThree;

		internal RadioButton radioFour;

		internal RadioButton radioFive;

		internal RadioButton radioSix;

		internal RadioButton radioSeven;

		internal RadioButton radioEight;

		internal StackPanel radioPanel;

		internal RadioButton radioNine;

		internal RadioButton radioTen;

		internal RadioButton radioEleven;

		internal RadioButton radioTwelve;

		internal RadioButton radioThirteen;

		internal Grid navigationGrid;

		internal NavigationBar navigationBar;

		internal ProgressPanel progressPanel;

		internal Grid secondGrid;

		internal NavigationBar secondNavigationBar;

		internal StatusPanel statusPanel;

		private bool contentLoaded;

		private void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri)
				{
					UseShellExecute = true
				});
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				Dialogs.ShowMessage(message, string.Empty);
			}
		}

		public AboutPage(TrainerPageViewModel viewModel)
		{
			viewModel.Overlay = this;
			base.DataContext = viewModel;
			InitializeComponent();
		}

		public AboutPage()
		{
			InitializeComponent();
		}

		[GeneratedCode("PresentationBuildTasks", "6.0.5.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				Uri resourceLocator = new Uri("Components/Integrations/UserInterface.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "6.0.5.0")]
		internal Delegate ResolveHandler(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "6.0.5.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			default:
				contentLoaded = true;
				break;
			case 1:
				pageRoot = (AboutPage)target;
				break;
			case 2:
				radioOne = (RadioButton)target;
				break;
			case 3:
				radioTwo = (RadioButton)target;
				break;
			case 4:
				radioThree = (RadioButton)target;
				break;
			case 5:
				radioFour = (RadioButton)target;
				break;
			case 6:
				radioFive = (RadioButton)target;
				break;
			case 7:
				radioSix = (RadioButton)target;
				break;
			case 8:
				radioSeven = (RadioButton)target;
				break;
			case 9:
				radioEight = (RadioButton)target;
				break;
			case 10:
				radioPanel = (StackPanel)target;
				break;
			case 11:
				radioNine = (RadioButton)target;
				break;
			case 12:
				radioTen = (RadioButton)target;
				break;
			case 13:
				radioEleven = (RadioButton)target;
				break;
			case 14:
				radioTwelve = (RadioButton)target;
				break;
			case 15:
				radioThirteen = (RadioButton)target;
				break;
			case 16:
				navigationGrid = (Grid)target;
				break;
			case 17:
				navigationBar = (NavigationBar)target;
				break;
			case 18:
				progressPanel = (ProgressPanel)target;
				break;
			case 19:
				secondGrid = (Grid)target;
				break;
			case 20:
				secondNavigationBar = (NavigationBar)target;
				break;
			case 21:
				statusPanel = (StatusPanel)target;
				break;
			case 22:
				((Hyperlink)target).RequestNavigate += OnRequestNavigate;
				break;
			case 23:
				((Hyperlink)target).RequestNavigate += OnRequestNavigate;
				break;
			}
		}
	}
}

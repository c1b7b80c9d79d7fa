/*
 * Gives a page a new view model of the given type, set up by the caller.
 */
using System;
using System.Windows;

namespace App
{
    internal static class ViewModelExtensions
    {
        public static void ConfigureViewModel<TViewModel>(FrameworkElement page, Action<TViewModel> configure) where TViewModel : new()
        {
            TViewModel viewModel = new TViewModel();
            configure(viewModel);
            page.DataContext = viewModel;
        }
    }
}

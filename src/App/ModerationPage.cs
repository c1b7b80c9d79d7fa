/*
 * Shows a moderation page bound to the given TrainerListViewModel. The model is set as DataContext
 * before the markup loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace App;

/// <summary>
/// Interaction logic for ModerationPage.xaml
/// </summary>
public sealed partial class ModerationPage : UserControl
{
    public ModerationPage(TrainerListViewModel model)
    {
        DataContext = model;
        InitializeComponent();
    }
}

/*
 * The part of the trainer page that shows the trainer's state.
 */
using System.Windows.Controls;

namespace App
{
    public sealed class StatusPanel : StackPanel
    {
    }
}

/*
 * The part of the trainer page that shows the trainer's activation under way.
 */
using System.Windows.Controls;

namespace App
{
    public sealed class ProgressPanel : StackPanel
    {
    }
}

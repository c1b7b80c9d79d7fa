/*
 * The routed commands that a page raises and the main window carries out. DefaultCommand is raised
 * when a form opened over a page (a pledge, a game request) is done: the main window then shows
 * its selected page anew.
 */
using System.Windows.Input;

namespace App
{
    public static class CommandHub
    {
        public static readonly RoutedCommand DefaultCommand = new RoutedCommand(nameof(DefaultCommand), typeof(CommandHub));
    }
}

/*
 * Shown in place of a trainer that the user's active premium membership runs elsewhere.
 */
using System.Windows.Controls;

namespace App
{
    public sealed class PremiumActiveNotice : UserControl
    {
        public PremiumActiveNotice()
        {
            Content = new TextBlock { Text = "Your premium membership is active: this trainer runs from the premium trainers." };
        }
    }
}

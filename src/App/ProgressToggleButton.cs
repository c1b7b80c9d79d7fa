/*
 * A ToggleButton with two extra dependency properties for templates: ProgressStyle, a Style that
 * stays null until set, and Progress, a double whose default comes from Defaults.BoxedZero.
 */
using System.Windows.Controls;

namespace App
{
    public sealed class ProgressToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public static readonly System.Windows.DependencyProperty ProgressStyleProperty = System.Windows.DependencyProperty.Register("ProgressStyle", typeof(System.Windows.Style), typeof(ProgressToggleButton), new System.Windows.PropertyMetadata((object)null));

        public System.Windows.Style ProgressStyle
        {
            get { return (System.Windows.Style)GetValue(ProgressStyleProperty); }
            set { SetValue(ProgressStyleProperty, value); }
        }

        /// <summary>
        /// The default must be a boxed double, because WPF rejects a default value of another type
        /// when the property is registered.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ProgressProperty = System.Windows.DependencyProperty.Register("Progress", typeof(double), typeof(ProgressToggleButton), new System.Windows.PropertyMetadata(Defaults.BoxedZero));

        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
    }
}

/*
 * Shows a named numeric value and turns it red when it exceeds a threshold; SetData resets the
 * colour to black, so SetThreshold has to be called after each SetData to re-apply the highlight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DashboardClient.Controls
{
    public partial class CounterLabel : UserControl
    {
        public CounterLabel()
        {
            InitializeComponent();
        }

        public void SetData(string name, double value)
        {
            _name.Text = name;
            _value.Value = value;
            _value.Foreground = new SolidColorBrush(Colors.Black);
        }

        public void SetFontSize(int size)
        {
            // Zero or negative sizes are ignored and the current font size stays.
            if (size > 0)
            {
                _name.FontSize = size;
                _value.FontSize = size;
            }
        }

        public void SetThreshold(int threshold)
        {
            // A threshold of 0 or less disables the highlight; with threshold 50, a value of 50
            // stays black and 51 turns red.
            if (threshold > 0 && _value.Value > threshold)
            {
                _value.Foreground = new SolidColorBrush(Colors.Red);
            }
        }
    }
}

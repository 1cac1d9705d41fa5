// Stand-in for Extended.Wpf.Toolkit, which is not served here: a colour picker offering WPF's
// named colours and a field for a whole number, under the toolkit's XAML namespace.
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class ColorPicker : ComboBox
    {
        public ColorPicker()
        {
            foreach (var property in typeof(Colors).GetProperties())
            {
                AddColor(property.Name, (Color)property.GetValue(null));
            }
        }

        /// <summary>
        /// Null while nothing is picked; a colour that is not among the named ones is added to the
        /// list under its code.
        /// </summary>
        public Color? SelectedColor
        {
            get { return (SelectedItem as ComboBoxItem)?.Tag as Color?; }
            set
            {
                SelectedItem = Items.OfType<ComboBoxItem>().FirstOrDefault(item => (Color)item.Tag == value.Value)
                    ?? AddColor(value.Value.ToString(), value.Value);
            }
        }

        private ComboBoxItem AddColor(string name, Color color)
        {
            var swatch = new StackPanel { Orientation = Orientation.Horizontal };
            swatch.Children.Add(new Border { Width = 16, Height = 12, Margin = new System.Windows.Thickness(0, 0, 5, 0), BorderBrush = Brushes.Gray, BorderThickness = new System.Windows.Thickness(1), Background = new SolidColorBrush(color) });
            swatch.Children.Add(new TextBlock { Text = name });
            var item = new ComboBoxItem { Content = swatch, Tag = color };
            Items.Add(item);
            return item;
        }
    }

    public class IntegerUpDown : TextBox
    {
        /// <summary>
        /// Null while the text is not a whole number.
        /// </summary>
        public int? Value
        {
            get
            {
                int value;
                return int.TryParse(Text, out value) ? value : (int?)null;
            }
            set { Text = value?.ToString(); }
        }
    }
}

/*
 * Builds the About window's license list. Each entry pairs a display name with the full text read
 * from a resource embedded in the running assembly. The list becomes the ItemsSource of
 * tcLicenses, and a Close handler shuts the window.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;


namespace Elvelor.Terminal
{
    /// <summary>
    /// Interaction logic for aboutWindow.xaml
    /// </summary>
    public partial class aboutWindow : Window
    {
        public aboutWindow()
        {
            InitializeComponent();
            var licences = new List<License>();
            // Each resource name must match an embedded file exactly; otherwise
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            licences.Add(new License("Inconsolata (Font)", new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Elvelor.Terminal.licenses.ofl.txt")).ReadToEnd()));
            licences.Add(new License("Open Sans (Font)", new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Elvelor.Terminal.licenses.apache2.txt")).ReadToEnd()));
            licences.Add(new License("Ookii.Dialogs", new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Elvelor.Terminal.licenses.ookiidialogs.txt")).ReadToEnd()));
            tcLicenses.ItemsSource = licences;
        }

        private void Close(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// An immutable name and text pair, set once in the constructor and exposed through getter-only
    /// properties for display.
    /// </summary>
    public class License
    {
        string mName;
        string mText;

        public string Name { get { return mName; } }

        public string Text { get { return mText; } }


        public License(string name, string text)
        {
            mName = name;
            mText = text;
        }
    }
}

// Stand-in for Ookii.Dialogs.Wpf, which is not served here: the two dialogs the program uses,
// handing on to WPF's own Microsoft.Win32 dialogs.
namespace Ookii.Dialogs.Wpf
{
    public class VistaOpenFileDialog
    {
        public string DefaultExt { get; set; }
        public string Filter { get; set; }
        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { DefaultExt = DefaultExt, Filter = Filter, FileName = FileName };
            var result = dialog.ShowDialog();
            FileName = dialog.FileName;
            return result;
        }
    }

    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFolderDialog { FolderName = SelectedPath };
            var result = dialog.ShowDialog();
            SelectedPath = dialog.FolderName;
            return result;
        }
    }
}

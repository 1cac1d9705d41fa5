/*
 * Hosts the modpack dialog in two modes: edit mode lets the user pick a header image and type a
 * description, while load mode shows the description read-only. The picked image path is exposed
 * through ImageFile. The close handler sets DialogResult to true, so callers can tell a confirmed
 * close from any other close.
 */
using Ookii.Dialogs.Wpf;
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Elvelor.Terminal
{
    /// <summary>
    /// Interaction logic for ModpackWindow.xaml
    /// </summary>
    public partial class ModpackWindow : Window
    {
        /// <summary>
        /// Absolute path of the last picked image that loaded without error; stays null if none was
        /// picked, which callers test with IsNullOrEmpty.
        /// </summary>
        public string ImageFile;

        public ModpackWindow(bool editmode = false)
        {
            this.InitializeComponent();

            if (editmode)
            {
                // Edit mode
                btnSelectImage.Visibility = System.Windows.Visibility.Visible;
                txDescription.Visibility = System.Windows.Visibility.Visible;
                tbDescription.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Load mode
                btnSelectImage.Visibility = System.Windows.Visibility.Collapsed;
                txDescription.Visibility = System.Windows.Visibility.Collapsed;
                tbDescription.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void Close(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void btnSelectImage_Click(object sender, RoutedEventArgs e)
        {
            // File-Dialog-
            var filedialog = new VistaOpenFileDialog();
            filedialog.DefaultExt = ".jpg";
            filedialog.Filter = "Image-Files (*.png;*.jpg)|*.jpg;*.png";

            var fdresult = filedialog.ShowDialog();

            if (fdresult == true)
            {
                // Set Image-
                try
                {
                    var bimage = new BitmapImage();
                    bimage.BeginInit();
                    // IgnoreImageCache together with OnLoad makes the bitmap read the whole file
                    // from disk now, so a changed file at the same path shows its current content.
                    bimage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bimage.UriSource = new Uri(filedialog.FileName, UriKind.Absolute);
                    bimage.CacheOption = BitmapCacheOption.OnLoad;
                    bimage.EndInit();
                    imgHeader.Source = bimage;

                    // Value-
                    this.ImageFile = filedialog.FileName;
                }
                catch
                {
                }
            }
        }
    }
}

using System.Windows;

namespace Elvelor.Terminal
{
    public partial class App : Application
    {
        /// <summary>
        /// Shows the login first; a cancelled login ends the program, a confirmed one opens the
        /// main window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Translation.Culture = Elvelor.Terminal.Properties.Settings.Default.language;

            var login = new loginWindow();
            if (login.ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            MainWindow = new MainWindow(login.Nickname);
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }
}

/*
 * Collects a nickname and password, plus an ident and bouncer password when bouncer mode is on,
 * and prefills them from saved application settings when the window loads. Pressing Return in a
 * field moves focus to the next visible field, and from the last one it submits. F12 toggles
 * bouncer mode, which shows or hides the bouncer panel and animates the window height. Submitting
 * copies the values into public fields, writes the settings, saves them, and closes with
 * DialogResult true so the caller can read the fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Elvelor.Terminal
{
    /// <summary>
    /// Login
    /// </summary>
    public partial class loginWindow : Window
    {
        /// <summary>
        /// The caller reads these after the dialog returns true. Ident and BncPassword are assigned
        /// only when bouncer mode was on; otherwise they keep their previous value.
        /// </summary>
        public string Nickname;
        public string Password;
        public string Ident;
        public string BncPassword;
        /// <summary>
        /// Changed only by SwitchBouncer. It decides the Return-key focus chain and whether the
        /// bouncer fields are read on submit.
        /// </summary>
        private bool mUseBouncer = false;
        public loginWindow()
        {
            InitializeComponent();
            this.Loaded += delegate(object sender, RoutedEventArgs args)
            {
                this.txNickname.Text = Elvelor.Terminal.Properties.Settings.Default.lastnickname;
                this.txPassword.Password = Elvelor.Terminal.Properties.Settings.Default.lastpassword;

                this.txIdent.Text = Elvelor.Terminal.Properties.Settings.Default.lastidentd;
                this.txBncPassword.Password = Elvelor.Terminal.Properties.Settings.Default.lastbncpassword;
                
                this.cbSavePassword.IsChecked = Elvelor.Terminal.Properties.Settings.Default.savepassword;
                this.cbSaveBncPassword.IsChecked = Elvelor.Terminal.Properties.Settings.Default.savebncpassword;
                // The flag starts false, so one toggle here opens the bouncer panel when it was
                // last used.
                if (Elvelor.Terminal.Properties.Settings.Default.usebnc) SwitchBouncer();
                Keyboard.Focus(this.txNickname);
            };
        }

        private void btnLogIn_Click(object sender, RoutedEventArgs e)
        {
            Nickname = this.txNickname.Text;
            Elvelor.Terminal.Properties.Settings.Default.lastnickname = Nickname;
            Password = this.txPassword.Password;
            if (mUseBouncer)
            {
                Ident = this.txIdent.Text;
                Elvelor.Terminal.Properties.Settings.Default.lastidentd = Ident;
                BncPassword = this.txBncPassword.Password;
            }
            // A password is stored only when its checkbox is ticked. Otherwise an empty string
            // overwrites any password saved earlier. The bouncer password is taken from its box
            // even when bouncer mode is off.
            lock (Elvelor.Terminal.Properties.Settings.Default)
            {
                Elvelor.Terminal.Properties.Settings.Default.lastpassword = this.cbSavePassword.IsChecked == true ? Password : "";
                Elvelor.Terminal.Properties.Settings.Default.savepassword = (bool)this.cbSavePassword.IsChecked;
                Elvelor.Terminal.Properties.Settings.Default.lastbncpassword = this.cbSaveBncPassword.IsChecked == true ? this.txBncPassword.Password : "";
                Elvelor.Terminal.Properties.Settings.Default.savebncpassword = (bool)this.cbSaveBncPassword.IsChecked;
                Elvelor.Terminal.Properties.Settings.Default.usebnc = mUseBouncer;
                Elvelor.Terminal.Properties.Settings.Default.Save();
            }

            this.DialogResult = true;
            this.Close();
        }

        private void txNickname_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Keyboard.Focus(this.txPassword);
            }
        }

        private void txPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (mUseBouncer)
                {
                    Keyboard.Focus(this.txIdent);
                }
                else
                {
                    // A null event argument is fine because btnLogIn_Click never reads it.
                    this.btnLogIn_Click(sender, null);
                }
            }
        }

        private void txIdent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Keyboard.Focus(this.txBncPassword);
            }
        }

        private void txBncPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.btnLogIn_Click(sender, null);
            }
        }

        private void LoginWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F12)
            {
                SwitchBouncer();
            }
        }

        private void SwitchBouncer()
        {
            if (mUseBouncer)
            {
                mUseBouncer = false;
                spBouncerLogin.Visibility = System.Windows.Visibility.Collapsed;
                // GetAnimationBaseValue returns the height without any animation applied, and the
                // animation holds its end value, so the base stays fixed. For example, with a base
                // of 300 the window expands to 500 and collapses back to 300, and repeated toggles
                // never accumulate.
                this.BeginAnimation(Window.HeightProperty, new DoubleAnimation((double)GetAnimationBaseValue(HeightProperty), new Duration(TimeSpan.FromMilliseconds(200))));
            }
            else
            {
                mUseBouncer = true;
                spBouncerLogin.Visibility = System.Windows.Visibility.Visible;
                this.BeginAnimation(Window.HeightProperty, new DoubleAnimation((double)GetAnimationBaseValue(HeightProperty) + 200, new Duration(TimeSpan.FromMilliseconds(200))));
                
            }
        }
    }
}

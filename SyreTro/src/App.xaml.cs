/*
 * Starts the WPF app by hand. It shows a splash image that closes by itself once loading finishes,
 * then builds the App, loads its XAML and enters the message loop.
 */
using SyreTro.Constants;
using System;
using System.Windows;

namespace SyreTro {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        #region public interface

        /// <summary>
        /// WPF needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main() {
            var splashScreen = new SplashScreen( "images/splashscreen/entechsplash.png" );
            splashScreen.Show( true );

            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
        #endregion (public interface)

        #region internal implementation
        #endregion (internal implementation)

    }
}

/*
 * Main window that shows the entry assembly version in its title. Once loaded, it marks the top
 * menu's View item as selected.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SyreTro
{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    public partial class MainWindow2 : Window
    {
        public MainWindow2()
        {
            InitializeComponent();

            Version version = Assembly.GetEntryAssembly().GetName().Version;

            this.Title = $"{"SyreTro"} - {version}"; 

            Loaded += MainWindow2_Loaded;
        }

        private void MainWindow2_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, after the XAML tree exists; it skips the selection when the menu or
            // its DataContext is null.
            if (TopNavMenu != null && TopNavMenu.DataContext != null)
            {
                (TopNavMenu.DataContext as TopNavMenuViewModel).IsViewSelected = true;
            }            
        }
    }
}

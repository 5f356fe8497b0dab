using System;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace BuscaMinas{
    /// <summary>
    /// Página principal
    /// </summary>
    public partial class MainPage : PhoneApplicationPage{
        /// <summary>
        /// Constructor
        /// </summary>
        public MainPage(){
            InitializeComponent();
        }

        /// <summary>
        /// Evento clic sobre las tiles de niveles de dificultad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tile_Click(object sender, RoutedEventArgs e){
            // Every difficulty tile goes to the same Game page. Nothing from the sender is put in
            // the URI.
            NavigationService.Navigate(new Uri("/Game.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Evento clic sobre las tiles puntuaciones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tile_ClickHigh(object sender, RoutedEventArgs e){
            // Page URIs are relative to the package root and start with a slash.
            NavigationService.Navigate(new Uri("/HighScore.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Evento clic sobre las tiles Acerca de ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tile_ClickInfo(object sender, RoutedEventArgs e){
            NavigationService.Navigate(new Uri("/Contact.xaml", UriKind.Relative));
        }
    }
}

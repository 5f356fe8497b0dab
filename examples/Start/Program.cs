// El arranque que hace el teléfono: crea la aplicación y navega a su página de inicio.
using System;
using BuscaMinas;
using Microsoft.Phone.Controls;

App app = new App();
// La navegación termina con Navigated; App ya ha puesto entonces RootVisual.
app.RootFrame.Navigated += (sender, e) => Console.WriteLine("RootVisual muestra " + ((PhoneApplicationFrame)app.RootVisual).Content.GetType().Name);
// Attached before navigating, so the handler also sees this first navigation.
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));

// El arranque que hace el teléfono: crea la aplicación y navega a su página de inicio.
using System;
using BuscaMinas;
using Microsoft.Phone.Controls;

App app = new App();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
Console.WriteLine("RootVisual muestra " + ((PhoneApplicationFrame)app.RootVisual).Content.GetType().Name);

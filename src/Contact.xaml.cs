/*
 * Code-behind for the about page, which only loads its XAML layout when it is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace BuscaMinas{
    /// <summary>
    /// Página acerca de ...
    /// </summary>
    public partial class Contact : PhoneApplicationPage{
        public Contact(){
            InitializeComponent();
        }
    }
}

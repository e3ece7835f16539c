/*
 * Dialog code-behind whose OK handler sets DialogResult to true, which closes the window with a
 * positive result.
 */
using System.Windows;

namespace DorvaLia.UI.Busduct
{
    public partial class CreateBusduct : Window
    {
        public CreateBusduct()
        {
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

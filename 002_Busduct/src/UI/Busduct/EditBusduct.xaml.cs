/*
 * Edit dialog whose OK handler sets DialogResult to true, which closes it and makes ShowDialog
 * return true.
 */
using System.Windows;

namespace DorvaLia.UI.Busduct
{
    public partial class EditBusduct : Window
    {
        public EditBusduct()
        {
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

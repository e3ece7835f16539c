/*
 * Mount-creation dialog whose OK handler sets DialogResult to true, which closes the window.
 */
using System.Windows;

namespace DorvaLia.UI.CableTray
{
    public partial class CreateMountC : Window
    {
        public CreateMountC()
        {
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace DorvaLia.UI.CableTray
{
    public partial class CreateCableTray : Window
    {
        public CreateCableTray()
        {
            // DataContext is set before InitializeComponent, so the XAML bindings see the view
            // model from the start.
            DataContext = new ComboboxViewModelCableTrayControl();
            InitializeComponent();

            // начать с параметров скопированного лотка
            if (CableTrayOptions.copyCableTray != null)
            {
                // Name parts are separated by '_': index 1 is the kind, 2 the pf and 5 the
                // coating. A name with fewer than six parts throws IndexOutOfRangeException.
                string[] nameParts = CableTrayOptions.copyCableTray.Split('_');
                levelBox.SelectedItem = CableTrayOptions.copyLevel;
                // Order matters: kind goes before pf and coating, and height before width, because
                // each list is filled from the choices above it.
                kindBox.SelectedItem = nameParts[1];
                pfBox.SelectedItem = nameParts[2];
                coatingBox.SelectedItem = nameParts[5];
                heightBox.SelectedItem = CableTrayOptions.copyHeight;
                widthBox.SelectedItem = CableTrayOptions.copyWidth;
            }
        }

        private string Kind => kindBox.SelectedItem as string;
        private string Pf => pfBox.SelectedItem as string;
        private string Coating => coatingBox.SelectedItem as string;

        // каждый список заполняется по выбору в предыдущем
        private void KindChanged(object sender, SelectionChangedEventArgs e)
        {
            pfBox.ItemsSource = Available.Pf(Kind);
            coatingBox.ItemsSource = Available.Coating(Kind);
        }

        /// <summary>
        /// Shared by the pf and coating boxes, since the height list depends on both.
        /// </summary>
        private void PfCoatingChanged(object sender, SelectionChangedEventArgs e)
        {
            heightBox.ItemsSource = Available.Height(Kind, Pf, Coating);
        }

        private void HeightChanged(object sender, SelectionChangedEventArgs e)
        {
            widthBox.ItemsSource = Available.Width(Kind, Pf, Coating, heightBox.SelectedItem as string);
        }

        private void WidthChanged(object sender, SelectionChangedEventArgs e)
        {
            lengthBox.ItemsSource = Available.Length(Kind, Pf, Coating, heightBox.SelectedItem as string, widthBox.SelectedItem as string);
        }

        private void LengthChanged(object sender, SelectionChangedEventArgs e)
        {
            depthBox.ItemsSource = Available.Depth(Kind, Pf, Coating, heightBox.SelectedItem as string, widthBox.SelectedItem as string,
                lengthBox.SelectedItem as string);
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

/*
 * Base class for view models that raises PropertyChanged for a given property name. MainViewModel
 * derives from it and adds nothing.
 */
using System.ComponentModel;

namespace DorvaLia.Busduct.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace DorvaLia.ViewModels
{
    public class MainViewModel : Busduct.ViewModels.ViewModelBase
    {
    }
}

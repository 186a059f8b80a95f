/*
 * Declares the PropertyChanged event of INotifyPropertyChanged; nothing here raises it.
 */
using System.ComponentModel;

namespace TEST_WPF.Core
{
    class ObervableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

using System.Windows;
using System.Windows.Controls;

namespace TEST_WPF.MVVM.View
{
    /// <summary>
    /// Interaction logic for BodyInfoView.xaml
    /// </summary>
    public partial class BodyInfoView : UserControl
    {
        /// <summary>
        /// Not referenced by MainWindow.
        /// </summary>
        public BodyInfoView()
        {
            InitializeComponent();
        }
    }
}

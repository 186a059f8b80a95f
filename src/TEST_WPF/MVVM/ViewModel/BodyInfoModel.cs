/*
 * Supplies a collection of BodyInfo text lines. LoadBodyInfo builds two fixed lines and replaces
 * the BodyInfo property, which stays null until that call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace TEST_WPF.MVVM.ViewModel
{
    class BodyInfoModel
    {
        public ObservableCollection<MVVM.Model.BodyInfo> BodyInfo { get; set; }
        public void LoadBodyInfo() 
        {
            ObservableCollection<MVVM.Model.BodyInfo> bodyInfo = new ObservableCollection<MVVM.Model.BodyInfo>();
            bodyInfo.Add(new Model.BodyInfo() { Text="FIRST LINE OF MVVM"});
            bodyInfo.Add(new Model.BodyInfo() { Text = "SECOND LINE OF MVVM"});
            BodyInfo = bodyInfo;
        }
    }
}

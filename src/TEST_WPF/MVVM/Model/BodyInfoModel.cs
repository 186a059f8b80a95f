/*
 * Defines a plain data holder whose Text property stores one line.
 */
namespace TEST_WPF.MVVM.Model
{
    class BodyInfoModel
    {
    }
    public class BodyInfo
    {
        string text;
        public string Text { get { return text; } set { text = value; } }
    }
}

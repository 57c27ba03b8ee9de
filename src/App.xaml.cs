/*
 * Loads the app's XAML, then creates the phone frame and makes it the root visual that the app
 * shows.
 */
using System.Windows;
using Microsoft.Phone.Controls;

namespace Pro_Calculator
{
    public partial class App : Application
    {
        // 电话应用程序的根框架
        public PhoneApplicationFrame RootFrame { get; private set; }

        // 构造函数
        public App()
        {
            InitializeComponent();

            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
        }
    }
}

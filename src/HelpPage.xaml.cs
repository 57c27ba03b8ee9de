/*
 * Windows Phone page whose code only loads its layout from XAML, adding no behavior.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;

namespace Pro_Calculator
{
    public partial class HelpPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        public HelpPage()
        {
            InitializeComponent();
        }
    }
}

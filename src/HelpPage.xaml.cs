using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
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

// Stand-in for the phone's runtime, Microsoft.Phone.Controls and Microsoft.Phone.Shell: only what Pro Calculator
// calls or its XAML names.
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        public PhoneApplicationFrame()
        {
            NavigationService = new NavigationService(this);
        }

        public NavigationService NavigationService { get; private set; }
    }

    /// <summary>
    /// Derives from ContentControl here, where the phone's PhoneApplicationPage derives from Page.
    /// </summary>
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
    }
}

namespace Microsoft.Phone.Shell
{
    // The XAML's shell:SystemTray.IsVisible only themes the screen and is passed over.
    public static class SystemTray
    {
    }
}

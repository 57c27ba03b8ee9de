// Stand-in for the phone's Silverlight runtime, System.Windows.Navigation: the frame's navigation. Navigate opens the
// page whose XAML is at that path in the app; GoBack (the phone's Back key) returns to the previous page instance.
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        public bool Navigate(Uri source)
        {
            Assembly app = Application.Current.GetType().Assembly;
            string page = Xaml.Read(app, source.OriginalString.TrimStart('/')).Attribute(Xaml.X + "Class").Value;
            if (frame.Content != null)
            {
                backStack.Push((PhoneApplicationPage)frame.Content);
            }
            Show((PhoneApplicationPage)Activator.CreateInstance(app.GetType(page, true)));
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop());
        }

        void Show(PhoneApplicationPage page)
        {
            page.NavigationService = this;
            frame.Content = page;
        }
    }
}

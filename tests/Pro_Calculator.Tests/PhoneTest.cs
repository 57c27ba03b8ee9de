using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PhoneHost;
using Pro_Calculator;
using Xunit;

// Tests start App as the phone host does and tap the real pages; MessageBox.Answer is shared, so one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pro_Calculator.Tests
{
    public abstract class PhoneTest
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts its own App with an empty
        /// tape and display.
        /// </summary>
        protected readonly App App = Phone.Start();

        protected MainPage Page
        {
            get { return (MainPage)App.RootFrame.Content; }
        }

        // Taps, separated by spaces, as typed into the phone host.
        protected void Tap(string taps)
        {
            // This is set on every call because the culture belongs to the running thread. The
            // expected numbers use a point, as in 10.5.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Taps are split on single spaces.
            foreach (string tap in taps.Split(' '))
            {
                Phone.Tap(App.RootFrame, tap);
            }
        }

        protected void Row(int row)
        {
            Phone.Tap(App.RootFrame, "row " + row);
        }

        // Each tape row as the phone host prints it: flag or mark, operator, number.
        protected string[] Tape()
        {
            // The Item fields are read directly, in the order flag, mark, operator, number. Empty
            // parts are dropped, so a plain plus row reads "+ 3".
            return Enumerable.Range(0, Page.listBox1.Items.Count).Select(i => (Item)Page.listBox1.Items[i])
                .Select(item => string.Join(" ", new[] { Path.GetFileName(item.myFlag), Path.GetFileName(item.myPath), item.myOperator, item.myNumber }.Where(value => !string.IsNullOrEmpty(value))))
                .ToArray();
        }

        protected static string File(ImageSource source)
        {
            // Null stays null so a test can assert a cleared image. Any other source type throws
            // InvalidCastException.
            return source == null ? null : Path.GetFileName(((BitmapImage)source).UriSource.OriginalString);
        }

        protected static string File(Brush brush)
        {
            // Any brush but an ImageBrush throws InvalidCastException.
            return brush == null ? null : File(((ImageBrush)brush).ImageSource);
        }
    }
}

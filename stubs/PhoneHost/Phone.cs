// Stand-in for the phone: starts Pro Calculator as the phone does (App, then the manifest's default page in its
// RootFrame), prints the open page as text and reads taps from standard input, one a line: a button's x:Name or
// Content, "row N" to tap tape row N, "back" for the Back key, "quit". A MessageBox reads "ok" or "cancel".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Pro_Calculator;

namespace PhoneHost
{
    public static class Phone
    {
        public static App Start()
        {
            App app = new App();
            XElement manifest = XElement.Load(typeof(App).Assembly.GetManifestResourceStream("Properties/WMAppManifest.xml"));
            string page = manifest.Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            app.RootFrame.NavigationService.Navigate(new Uri("/" + page, UriKind.Relative));
            return app;
        }

        // Returns false where the tap ends the program: "quit", or Back on the first page.
        public static bool Tap(PhoneApplicationFrame frame, string tap)
        {
            IEnumerable<object> elements = Elements(frame.Content);
            int row;
            if (tap == "quit" || (tap == "back" && !frame.NavigationService.CanGoBack))
            {
                return false;
            }
            if (tap == "back")
            {
                frame.NavigationService.GoBack();
            }
            else if (tap.StartsWith("row ") && int.TryParse(tap.Substring(4), out row))
            {
                ListBox tape = elements.OfType<ListBox>().FirstOrDefault();
                if (tape == null || row < 0 || row >= tape.Items.Count)
                {
                    Console.WriteLine("no row " + row);
                }
                else
                {
                    tape.SelectedIndex = row;
                }
            }
            else
            {
                Button button = elements.OfType<Button>().FirstOrDefault(b => b.Name == tap || (b.Content as string) == tap);
                if (button == null)
                {
                    Console.WriteLine("no button " + tap);
                }
                else
                {
                    button.OnClick();
                }
            }
            return true;
        }

        public static void Print(PhoneApplicationPage page)
        {
            Console.WriteLine("[" + page.GetType().Name + "]");
            ListBox tape = page.FindName("listBox1") as ListBox;
            if (tape == null)
            {
                foreach (object element in Elements(page))
                {
                    if (element is TextBlock)
                    {
                        Console.WriteLine(((TextBlock)element).Text);
                    }
                    else if (element is Image)
                    {
                        Console.WriteLine("(" + FileName(((Image)element).Source) + ")");
                    }
                }
                return;
            }
            Console.WriteLine(("textBlock1: " + ((TextBlock)page.FindName("textBlock1")).Text + "  " + FileName(((Image)page.FindName("totalImage")).Source)).TrimEnd());
            Console.WriteLine(("textBlock2: " + ((TextBlock)page.FindName("textBlock2")).Text + "  " + FileName(((Image)page.FindName("enterImage")).Source)).TrimEnd());
            Console.WriteLine(("textBlock3: " + ((TextBlock)page.FindName("textBlock3")).Text).TrimEnd());
            Console.WriteLine("tape:");
            for (int i = 0; i < tape.Items.Count; i++)
            {
                Console.WriteLine("  " + i + ": " + string.Join(" ", Row(tape.ItemTemplate.Content, tape.Items[i]).Where(value => value.Length > 0)));
            }
            Button[] buttons = Elements(page).OfType<Button>().ToArray();
            for (int i = 0; i < buttons.Length; i += 6)
            {
                Console.WriteLine(string.Join("  ", buttons.Skip(i).Take(6).Select(b => b.Name + ": " + (b.Background is ImageBrush && ((ImageBrush)b.Background).ImageSource != null ? FileName(((ImageBrush)b.Background).ImageSource) : b.Content))));
            }
        }

        // The values that the tape's ItemTemplate binds, an image by its file name.
        static IEnumerable<string> Row(XElement template, object item)
        {
            foreach (XElement element in template.DescendantsAndSelf())
            {
                foreach (XAttribute attribute in element.Attributes().Where(a => a.Value.StartsWith("{Binding ")))
                {
                    string value = (string)item.GetType().GetProperty(attribute.Value.Substring(9).TrimEnd('}')).GetValue(item) ?? "";
                    yield return element.Name.LocalName == "Image" ? Path.GetFileName(value) : value;
                }
            }
        }

        static string FileName(ImageSource source)
        {
            BitmapImage image = source as BitmapImage;
            return image == null ? "" : Path.GetFileName(image.UriSource.OriginalString);
        }

        static IEnumerable<object> Elements(object element)
        {
            yield return element;
            IEnumerable<object> children = element is Panel ? ((Panel)element).Children : element is ContentControl && ((ContentControl)element).Content is UIElement ? new[] { ((ContentControl)element).Content } : new object[0];
            foreach (object child in children.SelectMany(Elements))
            {
                yield return child;
            }
        }

        public static void Main()
        {
            // The phone shows an OK/Cancel dialog. Here the caption and text are printed, and any
            // typed line but "ok" answers Cancel, as does the end of input.
            MessageBox.Answer = (text, caption, button) =>
            {
                Console.WriteLine(caption + ": " + text + " (ok/cancel)");
                return (Console.ReadLine() ?? "").Trim() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
            };
            App app = Start();
            Print((PhoneApplicationPage)app.RootFrame.Content);
            string tap;
            while ((tap = Console.ReadLine()) != null && Tap(app.RootFrame, tap.Trim()))
            {
                Print((PhoneApplicationPage)app.RootFrame.Content);
            }
        }
    }
}

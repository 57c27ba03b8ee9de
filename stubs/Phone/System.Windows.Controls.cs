// Stand-in for the phone's Silverlight runtime, System.Windows.Controls: only the members that Pro Calculator calls
// or its XAML sets.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        // A tap on the button.
        public void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class HyperlinkButton : ContentControl
    {
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<UIElement>();
        }

        public List<UIElement> Children { get; private set; }

        public Brush Background { get; set; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        string text = "";

        // As on the phone, Text set to null reads back "".
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class ListBox : Control
    {
        int selectedIndex = -1;

        public ListBox()
        {
            Items = new ItemCollection(this);
        }

        public ItemCollection Items { get; private set; }

        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// SelectionChanged takes a RoutedEventHandler with plain RoutedEventArgs here; in
        /// Silverlight it is a SelectionChangedEventHandler whose arguments list the added and
        /// removed items.
        /// </summary>
        public event RoutedEventHandler SelectionChanged;

        public object SelectedItem
        {
            get { return selectedIndex < 0 ? null : Items[selectedIndex]; }
        }

        // A tap on a row selects it; each change of the selection raises SelectionChanged.
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value != selectedIndex)
                {
                    selectedIndex = value;
                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, new RoutedEventArgs());
                    }
                }
            }
        }
    }

    public class ItemCollection
    {
        readonly List<object> items = new List<object>();
        readonly ListBox owner;

        internal ItemCollection(ListBox owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
        }

        public void Add(object item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Inserting or removing rows ahead of the selection leaves SelectedIndex unchanged here,
        /// so SelectedItem shifts to another row; Silverlight moves the index so that the same item
        /// stays selected.
        /// </summary>
        public void Insert(int index, object item)
        {
            items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            if (index == owner.SelectedIndex)
            {
                owner.SelectedIndex = -1;
            }
        }

        public void Clear()
        {
            items.Clear();
            owner.SelectedIndex = -1;
        }
    }
}

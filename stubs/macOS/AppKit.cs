// Stand-in for AppKit (see Foundation.cs): views and controls as plain objects that keep their
// state and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace AppKit
{
    [Flags]
    public enum NSWindowStyle { Titled = 1, Closable = 2, Miniaturizable = 4, Resizable = 8, FullScreenWindow = 1 << 14 }
    public enum NSCellStateValue { Off = 0, On = 1 }
    public enum NSStatusItemLength { Square = -2 }
    public enum NSImageScale { ProportionallyUpOrDown = 3 }
    [Flags]
    public enum NSViewResizingMask { WidthSizable = 2 }
    public enum NSLineBreakMode { TruncatingTail = 4 }
    public enum NSLineBreakStrategy { None = 0 }
    public enum NSButtonType { Switch = 3, MomentaryChange = 5 }
    public enum NSBezelStyle { SmallSquare = 10 }
    public enum NSTabState { Selected = 0, Background = 1 }
    public enum NSLayoutAttribute { CenterX = 9 }
    public enum NSLayoutRelation { Equal = 0 }
    public enum NSModalResponse { OK = 1 }

    public class NSEvent : NSObject
    {
        public ushort KeyCode { get; set; }
    }

    /// <summary>An image of the bundle's Assets.xcassets.</summary>
    public class NSImage : NSObject
    {
        public string Name { get; private set; }

        /// <summary>
        /// Only a .imageset folder in the bundle's asset catalog is found here. AppKit also finds
        /// system images and image files in the bundle by name.
        /// </summary>
        public static NSImage ImageNamed(string name) =>
            Directory.Exists(Path.Combine(NSBundle.MainBundle.ResourcePath, "Assets.xcassets", name + ".imageset")) ? new NSImage { Name = name } : null;
    }

    public class NSColor : NSObject
    {
        public CGColor CGColor { get; } = new CGColor();

        public static NSColor Clear { get; } = new NSColor();
        public static NSColor White { get; } = new NSColor();
        public static NSColor Black { get; } = new NSColor();
        public static NSColor SystemGray { get; } = new NSColor();
        public static NSColor WindowFrameText { get; } = new NSColor();

        /// <summary>
        /// The three components are ignored, so every colour made here is alike. AppKit gives back
        /// a colour with these components.
        /// </summary>
        public static NSColor FromRgb(int red, int green, int blue) => new NSColor();

        /// <summary>A named colour of the bundle's Assets.xcassets.</summary>
        public static NSColor FromName(string name) =>
            Directory.Exists(Path.Combine(NSBundle.MainBundle.ResourcePath, "Assets.xcassets", name + ".colorset")) ? new NSColor() : null;
    }

    public class NSLayoutConstraint : NSObject
    {
        /// <summary>
        /// Every argument is ignored and the constraint relates nothing. In AppKit it ties the two
        /// attributes together by the multiplier and the constant.
        /// </summary>
        public static NSLayoutConstraint Create(NSObject view1, NSLayoutAttribute attribute1, NSLayoutRelation relation, NSObject view2,
            NSLayoutAttribute attribute2, nfloat multiplier, nfloat constant) => new NSLayoutConstraint();
    }

    public class NSView : NSObject
    {
        readonly List<NSView> subviews = new List<NSView>();
        readonly List<NSLayoutConstraint> constraints = new List<NSLayoutConstraint>();
        NSWindow window;

        public NSView() { }
        public NSView(CGRect frame) { Frame = frame; }

        public CGRect Frame { get; set; }
        public CGRect Bounds => new CGRect(0, 0, Frame.Width, Frame.Height);
        public bool Hidden { get; set; }
        public string Identifier { get; set; }
        public NSView Superview { get; private set; }
        public NSView[] Subviews => subviews.ToArray();
        public NSView NextKeyView { get; set; }
        public NSViewResizingMask AutoresizingMask { get; set; }
        public bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;
        public CALayer Layer { get; set; }

        public NSWindow Window
        {
            get => window ?? Superview?.Window;
            internal set => window = value;
        }

        public void AddSubview(NSView view)
        {
            view.Superview = this;
            subviews.Add(view);
        }

        public void AddConstraint(NSLayoutConstraint constraint) => constraints.Add(constraint);
    }

    public class NSControl : NSView
    {
        public NSControl() { }
        public NSControl(CGRect frame) : base(frame) { }

        public bool Enabled { get; set; } = true;
        /// <summary>
        /// Setting this leaves AttributedStringValue as it was, whereas in AppKit both give the
        /// same contents.
        /// </summary>
        public virtual string StringValue { get; set; } = "";
        public double DoubleValue { get; set; }
        public nint Tag { get; set; }

        NSAttributedString attributedStringValue;
        public NSAttributedString AttributedStringValue
        {
            get => attributedStringValue;
            set { attributedStringValue = value; StringValue = value?.Value ?? ""; }
        }

        /// <summary>What the storyboard connects: the owner's action method, or a segue to perform.</summary>
        internal Action<NSObject> StoryboardAction { get; set; }
    }

    public class NSButton : NSControl
    {
        public string Title { get; set; } = "";
        public NSCellStateValue State { get; set; }
        public NSImage Image { get; set; }
        public NSImageScale ImageScaling { get; set; }
        public NSBezelStyle BezelStyle { get; set; }
        public bool Bordered { get; set; } = true;
        public NSColor ContentTintColor { get; set; }
        public NSButtonType ButtonType { get; private set; }

        public event EventHandler Activated;

        public void SetButtonType(NSButtonType type) => ButtonType = type;

        /// <summary>
        /// A click: a check box flips its state first, then Activated is raised and the connected
        /// action or segue runs. A disabled button does nothing.
        /// </summary>
        public void PerformClick(NSObject sender)
        {
            if (!Enabled)
                return;
            if (ButtonType == NSButtonType.Switch)
                State = State == NSCellStateValue.On ? NSCellStateValue.Off : NSCellStateValue.On;
            Activated?.Invoke(this, EventArgs.Empty);
            StoryboardAction?.Invoke(this);
        }
    }

    public class NSStatusBarButton : NSButton { }

    public class NSTextField : NSControl
    {
        public NSTextField() { }
        public NSTextField(CGRect frame) : base(frame) { }

        public NSColor BackgroundColor { get; set; }
        public bool Bordered { get; set; }
        public bool Bezeled { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool AllowsExpansionToolTips { get; set; }
        public bool AllowsEditingTextAttributes { get; set; }
        public bool UsesSingleLineMode { get; set; }
        public NSLineBreakMode LineBreakMode { get; set; }
        public NSLineBreakStrategy LineBreakStrategy { get; set; }

        public event EventHandler Changed;
        public event EventHandler EditingEnded;

        public void TextDidChange(NSNotification notification) => Changed?.Invoke(this, EventArgs.Empty);

        public void TextDidEndEditing(NSNotification notification) => EditingEnded?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Empty in this stub. AppKit selects all of the field's text and makes the field the first
        /// responder.
        /// </summary>
        public void SelectText(NSObject sender) { }
    }

    public class NSSecureTextField : NSTextField { }

    public class NSImageView : NSControl
    {
        public NSImageView() { }
        public NSImageView(CGRect frame) : base(frame) { }

        public NSImage Image { get; set; }
    }

    public class NSBox : NSView { }

    public class NSScrollView : NSView { }

    public class NSClipView : NSView { }

    public class NSProgressIndicator : NSView
    {
        public double DoubleValue { get; set; }
    }

    public class NSComboBoxDataSource : NSObject
    {
        public virtual nint ItemCount(NSComboBox comboBox) => 0;
        public virtual NSObject ObjectValueForItem(NSComboBox comboBox, nint index) => null;
        public virtual nint IndexOfItem(NSComboBox comboBox, string value) => -1;
        public virtual string CompletedString(NSComboBox comboBox, string uncompletedString) => uncompletedString;
    }

    public class NSComboBox : NSTextField
    {
        public NSComboBoxDataSource DataSource { get; set; }
        public nint SelectedIndex { get; private set; } = -1;

        public event EventHandler SelectionChanged;

        /// <summary>Selects the item: the text becomes its value and SelectionChanged is raised.</summary>
        public void SelectItem(nint index)
        {
            SelectedIndex = index;
            StringValue = DataSource?.ObjectValueForItem(this, index)?.ToString() ?? "";
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void DeselectItem(nint index)
        {
            if (index == SelectedIndex)
                SelectedIndex = -1;
        }
    }

    public class NSTabViewItem : NSObject
    {
        public NSTabState TabState { get; internal set; } = NSTabState.Background;
    }

    public class NSTabViewItemEventArgs : EventArgs { }

    public class NSTabView : NSView
    {
        internal readonly List<NSTabViewItem> items = new List<NSTabViewItem>();

        public NSTabViewItem[] Items => items.ToArray();

        public event EventHandler<NSTabViewItemEventArgs> DidSelect;

        public void SelectAt(nint index)
        {
            for (int i = 0; i < items.Count; i++)
                items[i].TabState = i == index ? NSTabState.Selected : NSTabState.Background;
            DidSelect?.Invoke(this, new NSTabViewItemEventArgs());
        }
    }

    public class NSTableColumn : NSObject
    {
        public string Identifier { get; set; }
        public string Title { get; set; } = "";
    }

    public class NSTableCellView : NSView
    {
        public NSImageView ImageView { get; set; }
        public NSTextField TextField { get; set; }
    }

    public class NSTableViewDataSource : NSObject
    {
        public virtual nint GetRowCount(NSTableView tableView) => 0;
    }

    public class NSTableViewDelegate : NSObject
    {
        public virtual nfloat GetRowHeight(NSTableView tableView, nint row) => 17;
        public virtual NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row) => null;
    }

    /// <summary>
    /// Asks its data source for the row count, and its delegate for each row's height and each
    /// cell, whenever either is set and on ReloadData; the cells are kept for GetView.
    /// </summary>
    public class NSTableView : NSControl
    {
        internal readonly List<NSTableColumn> columns = new List<NSTableColumn>();
        readonly Dictionary<(int, int), NSView> cells = new Dictionary<(int, int), NSView>();
        NSTableViewDataSource dataSource;
        NSTableViewDelegate tableDelegate;

        public nint RowCount { get; private set; }

        public NSTableViewDataSource DataSource
        {
            get => dataSource;
            set { dataSource = value; ReloadData(); }
        }

        public NSTableViewDelegate Delegate
        {
            get => tableDelegate;
            set { tableDelegate = value; ReloadData(); }
        }

        /// <summary>
        /// Every cell of every row is built at once here, whereas AppKit asks its delegate only for
        /// the rows it shows, as they come into view.
        /// </summary>
        public void ReloadData()
        {
            lock (cells)
            {
                cells.Clear();
                RowCount = dataSource?.GetRowCount(this) ?? 0;
                if (tableDelegate == null)
                    return;
                for (int row = 0; row < RowCount; row++)
                {
                    tableDelegate.GetRowHeight(this, row);
                    for (int column = 0; column < columns.Count; column++)
                        cells[(column, row)] = tableDelegate.GetViewForItem(this, columns[column], row);
                }
            }
        }

        /// <summary>There is nothing to reuse: a delegate always builds its cells anew.</summary>
        public NSView MakeView(string identifier, NSObject owner) => null;

        /// <summary>
        /// makeIfNecessary is ignored: a cell that the last ReloadData did not build gives null,
        /// where AppKit would have its delegate make it.
        /// </summary>
        public NSView GetView(nint column, nint row, bool makeIfNecessary)
        {
            lock (cells)
                return cells.TryGetValue(((int)column, (int)row), out var view) ? view : null;
        }
    }

    public class NSMenuItem : NSObject
    {
        internal readonly EventHandler handler;

        public NSMenuItem(string title, EventHandler handler)
        {
            Title = title;
            this.handler = handler;
        }

        public string Title { get; }
    }

    public class NSMenu : NSObject
    {
        readonly List<NSMenuItem> items = new List<NSMenuItem>();

        public NSMenuItem[] Items => items.ToArray();

        public void AddItem(NSMenuItem item) => items.Add(item);

        public void PerformActionForItem(nint index) => items[(int)index].handler?.Invoke(items[(int)index], EventArgs.Empty);

        /// <summary>Nothing is drawn, so no menu pops up.</summary>
        public static void PopUpContextMenu(NSMenu menu, NSEvent theEvent, NSView view) { }
    }

    public class NSStatusItem : NSObject
    {
        public NSStatusBarButton Button { get; } = new NSStatusBarButton();
        public NSMenu Menu { get; set; }
    }

    public class NSStatusBar : NSObject
    {
        readonly List<NSStatusItem> items = new List<NSStatusItem>();

        public static NSStatusBar SystemStatusBar { get; } = new NSStatusBar();

        /// <summary>The items made so far.</summary>
        public NSStatusItem[] Items => items.ToArray();

        /// <summary>
        /// The length is ignored and the item keeps none, whereas AppKit sizes the item by it.
        /// </summary>
        public NSStatusItem CreateStatusItem(NSStatusItemLength length)
        {
            var item = new NSStatusItem();
            items.Add(item);
            return item;
        }
    }

    /// <summary>Answers OK at once; the file is its name field in the current folder.</summary>
    public class NSSavePanel : NSObject
    {
        /// <summary>
        /// Unused in this stub: the name does not get an allowed extension added, as the AppKit
        /// panel would add one.
        /// </summary>
        public string[] AllowedFileTypes { get; set; }
        public string NameFieldStringValue { get; set; } = "";
        public string Filename => Path.Combine(Directory.GetCurrentDirectory(), NameFieldStringValue);

        public void BeginSheet(NSWindow window, Action<nint> onComplete) => onComplete((nint)NSModalResponse.OK);
    }
}

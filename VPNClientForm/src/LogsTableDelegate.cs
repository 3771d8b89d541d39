/*
 * Lays out the cells of the log table from the rows held by LogsTableDataSource. Each row is as
 * tall as the data source's item height plus 10 points of padding. A cell is reused when the table
 * has one under the column's title. Otherwise it is built according to the column identifier: the
 * time column gets a severity icon and the time text, the server column gets the profile's server,
 * and the message column gets a multi-line text field. Content is filled in only when a new cell
 * view is built.
 */
using System;
using AppKit;
using CoreGraphics;

namespace VPNClientForm
{
    public class LogsTableDelegate : NSTableViewDelegate
    {
        #region Constants
        private const string CellIdentifier = "LogCell";
        #endregion

        #region Private Variables
        /// <summary>
        /// All row data and heights come from this data source, which is passed in once at
        /// construction.
        /// </summary>
        private LogsTableDataSource DataSource;
        #endregion

        #region Constructors
        public LogsTableDelegate(LogsTableDataSource dataSource)
        {
            this.DataSource = dataSource;
        }
        #endregion
        public override nfloat GetRowHeight(NSTableView tableView, nint row)
        {
            // Adds 10 points of padding to the item height, so an item height of 20 gives a
            // 30-point row.
            return this.DataSource.GetItemHeight((int)row) + 10;
        }
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
	    // Get a new cell from the NSTableView to see if there is an existing cell available.
            NSTableCellView view = (NSTableCellView)tableView.MakeView(tableColumn.Title, this);

	    // If not, create a new one
	    if (view == null)
	    {
		    view = new NSTableCellView();

		    switch (tableColumn.Identifier)
		    {
			case "TimeColumn":
				LogInfo log = this.DataSource.Logs[(int)row];
                                // Places the 24×24 icon 14 points below the item height, so an
                                // item height of 20 puts it at y = 6.
                                view.ImageView = new NSImageView(new CGRect(0, (this.DataSource.GetItemHeight((int)row) - 14), 24, 24));
				// A log type other than critical, warning or info leaves the image empty, but the
				// image view is still added.
				if (log.LogType == "critical")
				{
					view.ImageView.Image = NSImage.ImageNamed("ic_Critical");
				}
				else if (log.LogType == "warning")
				{
					view.ImageView.Image = NSImage.ImageNamed("ic_Warning");
				}
				else if (log.LogType == "info")
				{
					view.ImageView.Image = NSImage.ImageNamed("info_gray");
				}
				view.AddSubview(view.ImageView);

				// Starts at x = 20 so the time text sits beside the icon, and sits 10 points below
				// the item height, 16 points tall.
				view.TextField = new NSTextField(new CGRect(20, this.DataSource.GetItemHeight((int)row)- 10, 100, 16));
				view.TextField.AutoresizingMask = NSViewResizingMask.WidthSizable;
				view.TextField.BackgroundColor = NSColor.Clear;
				view.TextField.Bordered = false;
				view.TextField.Selectable = false;
				view.TextField.Editable = false;
				view.TextField.Bezeled = false;
				view.TextField.AllowsExpansionToolTips = true;
				view.TextField.LineBreakMode = NSLineBreakMode.TruncatingTail;
				view.TextField.LineBreakStrategy = NSLineBreakStrategy.None;
				// The row index is stored in the tag of each text field.
				view.TextField.Tag = row;
				view.TextField.StringValue = this.DataSource.Logs[(int)row].LogTime;
				view.AddSubview(view.TextField);
				break;
			case "VPNServerColumn":
                view.TextField = new NSTextField(new CGRect(0, this.DataSource.GetItemHeight((int)row) - 10, 100, 16));
				view.TextField.AutoresizingMask = NSViewResizingMask.WidthSizable;
				view.TextField.BackgroundColor = NSColor.Clear;
				view.TextField.Bordered = false;
				view.TextField.Selectable = false;
				view.TextField.Editable = false;
				view.TextField.Bezeled = false;
				view.TextField.AllowsExpansionToolTips = true;
				view.TextField.LineBreakMode = NSLineBreakMode.TruncatingTail;
				view.TextField.LineBreakStrategy = NSLineBreakStrategy.None;
				view.TextField.Tag = row;
                view.TextField.StringValue = this.DataSource.Logs[(int)row].ProfileServer;
				view.AddSubview(view.TextField);
				break;
			case "MessageColumn":
                // Unlike the other columns, the message field spans the whole item height and
                // wraps over several lines, with no truncation mode set.
                view.TextField = new NSTextField(new CGRect(0, 4, 100, this.DataSource.GetItemHeight((int)row)));
				view.TextField.AutoresizingMask = NSViewResizingMask.WidthSizable;
				view.TextField.BackgroundColor = NSColor.Clear;
				view.TextField.Bordered = false;
				view.TextField.Selectable = false;
				view.TextField.Editable = false;
				view.TextField.Bezeled = false;
				view.TextField.UsesSingleLineMode = false;
				view.TextField.Tag = row;
				view.TextField.StringValue = this.DataSource.Logs[(int)row].Message;
				view.AddSubview(view.TextField);
				break;
		    }


		}
		// A column identifier that matches no case still returns an empty cell view, not null.
		return view;
	    
        }
    }
}

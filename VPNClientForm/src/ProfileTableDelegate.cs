/*
 * Builds the cells of the profile table. Each call asks the table for a reusable view under the
 * column's identifier and fills a new view only when none comes back. Cell content is read from
 * the data source's ProfileList at the row index, and the handlers capture that row's ProfileInfo
 * object, so later clicks act on the same profile. Connect and disconnect go to the
 * ViewController, which also presents the status and delete dialogs, while name edits and
 * deletions go back to the data source.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;

namespace VPNClientForm
{
    /// <summary>
    /// Supplies row heights and cell views for the profile table: the name (edited in place), the
    /// server, the status and the row's buttons, all from the shared data source indexed by row.
    /// </summary>
    public class ProfileTableDelegate : NSTableViewDelegate
    {
        /// <summary>
        /// The window's controller, used for connect and disconnect and as the presenter of both
        /// dialogs.
        /// </summary>
        private ViewController Controller;
        private ProfileTableDataSource DataSource;

        public ProfileTableDelegate(ViewController controller, ProfileTableDataSource dataSource)
        {
            this.Controller = controller;
            this.DataSource = dataSource;
        }

        public override nfloat GetRowHeight(NSTableView tableView, nint row)
        {
            // Rows are a fixed 40 points. Labels at y 12 with height 16 and buttons at y 6 with
            // height 28 leave equal margins: 12 + 16 + 12 = 40 and 6 + 28 + 6 = 40.
            return 40;
        }

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            NSTableCellView view = (NSTableCellView)tableView.MakeView(tableColumn.Identifier, this);

            // A reused view is returned unchanged; only a newly made view is filled from the row.
            if (view == null)
            {
                view = new NSTableCellView();
                ProfileInfo info = this.DataSource.ProfileList[(int)row];

                switch (tableColumn.Identifier)
                {
                    case "ProfileNameColumn":
                        view.TextField = NewLabel(info.ProfileName);
                        view.TextField.Editable = true;
                        // The name is edited in place; the edit ends in UpdateProfileName, which
                        // refuses an empty or taken name and reloads the table either way.
                        view.TextField.Changed += (sender, e) => info.IsEdit = true;
                        view.TextField.EditingEnded += (sender, e) =>
                        {
                            info.IsEdit = false;
                            // The name is saved under the profile's ProfileIndex, not under the
                            // table row.
                            this.DataSource.UpdateProfileName(info.ProfileIndex, view.TextField.StringValue);
                        };
                        view.AddSubview(view.TextField);
                        break;
                    case "VPNServerColumn":
                        view.TextField = NewLabel(info.VPNServer);
                        view.AddSubview(view.TextField);
                        break;
                    case "StatusColumn":
                        string failedText = Converters.ConvertFailedStatus(info.Status, info.ErrorMsg);
                        // A space and the failure text follow the status only when the failure
                        // text is not empty.
                        view.TextField = NewLabel(Converters.ConvertVPNStatus(info.Status) + (failedText == "" ? "" : " " + failedText));
                        view.AddSubview(view.TextField);
                        break;
                    case "ActionColumn":
                        // The title shows the state at the time the cell was built, while the
                        // handler checks IsConnected again at click time.
                        NSButton btnConnect = NewButton(info.IsConnected ? "btn_disconnect" : "btn_connect", 0);
                        btnConnect.Activated += (sender, e) =>
                        {
                            if (info.IsConnected)
                            {
                                Controller.Button_Click_Disconnect(info);
                            }
                            else if (this.DataSource.CheckCanConnect(this.DataSource.ProfileList.IndexOf(info)))
                            {
                                Controller.Button_Click_Connect(info);
                            }
                        };
                        view.AddSubview(btnConnect);

                        // Buttons are 85 wide at x 0, 90 and 180, which leaves 5-point gaps
                        // between them.
                        NSButton btnStatus = NewButton("btn_status", 90);
                        btnStatus.Activated += (sender, e) =>
                        {
                            var storyboard = NSStoryboard.FromName("Main", null);
                            var statusDialog = storyboard.InstantiateControllerWithIdentifier("VPNStatusController") as VPNStatusController;
                            statusDialog.CurProfileInfo = info;
                            statusDialog.Presentor = Controller;
                            Controller.PresentViewControllerAsModalWindow(statusDialog);
                        };
                        view.AddSubview(btnStatus);

                        NSButton btnDelete = NewButton("btn_delete", 180);
                        btnDelete.Activated += (sender, e) =>
                        {
                            var storyboard = NSStoryboard.FromName("Main", null);
                            var deleteDialog = storyboard.InstantiateControllerWithIdentifier("DeleteAlertController") as DeleteAlertController;
                            deleteDialog.CurProfileInfo = info;
                            deleteDialog.Presentor = Controller;
                            // Deletion is by name and runs only when the dialog raises
                            // DialogAccepted; the handler ignores args.
                            deleteDialog.DialogAccepted += (s, args) => this.DataSource.DelProfile(info.ProfileName);
                            Controller.PresentViewControllerAsModalWindow(deleteDialog);
                        };
                        view.AddSubview(btnDelete);
                        break;
                }
            }
            return view;
        }

        private static NSTextField NewLabel(string text)
        {
            // Fixed 150-point width; longer text is cut at the end by the truncating line break
            // mode.
            NSTextField label = new NSTextField(new CGRect(0, 12, 150, 16));
            label.BackgroundColor = NSColor.Clear;
            label.Bordered = false;
            label.Bezeled = false;
            label.Editable = false;
            label.LineBreakMode = NSLineBreakMode.TruncatingTail;
            label.StringValue = text;
            return label;
        }

        private static NSButton NewButton(string titleKey, int x)
        {
            NSButton button = new NSButton();
            button.Frame = new CGRect(x, 6, 85, 28);
            // The title is looked up by key in the app's localized strings.
            button.Title = NSBundle.MainBundle.GetLocalizedString(titleKey);
            return button;
        }
    }
}

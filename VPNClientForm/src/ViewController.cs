/*
 * Controls the main window's profile list, fed by ProfileTableDataSource. It shows either an empty
 * placeholder or the table, depending on the profile count, and data source events reload the
 * table or minimize the window. Storyboard segues wire the add, settings and about dialogs, while
 * the connect dialogs and the close notice are built in code from the Main storyboard. Connecting
 * runs in two steps: Button_Click_Connect opens an auth dialog, and accepting it resets the
 * profile's state and hands the password to runConnectProcess. runConnectProcess sends a Connect
 * command through the UDPClient and opens a progress dialog. Disconnecting sends only the profile
 * index.
 */
using System;
using Foundation;
using AppKit;
using CommonData;

namespace VPNClientForm
{
    [Register("ViewController")]
    public class ViewController : NSViewController
    {

        /// <summary>
        /// Progress dialog from the latest runConnectProcess; each connect replaces it.
        /// </summary>
        private ConnectProcessingController processDialog;
        /// <summary>
        /// ViewWillDisappear can run more than once, so this flag keeps WillClose from gaining
        /// another handler each time.
        /// </summary>
        private bool willCloseAdded;
        UDPClient socketClient = UDPClient.Instance();

        public ViewController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
        }

        /// <summary>
        /// Clearing the window delegate detaches any default close handling. The WillClose handler
        /// is added at the first disappearance only, so the notice shows once a close.
        /// </summary>
        public override void ViewWillDisappear()
        {
            View.Window.WeakDelegate = null;
            if (!willCloseAdded)
            {
                willCloseAdded = true;
                View.Window.WillClose += (object sender, EventArgs e) =>
                {
                    string strHidden = utility.ReadIniValue("Settings", "NotShowNotification");
                    // Only the exact string "True" hides the notice; a missing or different value
                    // shows it.
                    if (strHidden != "True")
                    {
                        var storyboard = NSStoryboard.FromName("Main", null);
                        // The Main storyboard must define a NotifyController with this identifier,
                        // or the as cast gives null.
                        var NotifyView = storyboard.InstantiateControllerWithIdentifier("NotifyController") as NotifyController;
                        NotifyView.Presentor = this;
                        PresentViewControllerAsModalWindow(NotifyView);
                    }
                };
            }
            base.ViewWillDisappear();
        }

        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }

        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);

            // Each known segue gets this controller as Presentor; unknown identifiers are ignored.
            // The add dialog also reloads the table when accepted.
            switch (segue.Identifier)
            {
                case "AddProfile":
                    var addProfileDialog = segue.DestinationController as AddProfileController;
                    addProfileDialog.DialogAccepted += (s, e) =>
                    {
                        ProfileTable.ReloadData();
                    };
                    addProfileDialog.Presentor = this;
                    break;
                case "Settings":
                    var settingDialog = segue.DestinationController as SettingsController;
                    settingDialog.Presentor = this;
                    break;
                case "About":
                    var aboutDialog = segue.DestinationController as AboutController;
                    aboutDialog.Presentor = this;
                    break;
                default:
                    break;
            }
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Outlets are connected by the time AwakeFromNib runs, so RefreshView can use them
            // here.
            RefreshView();
        }

        /// <summary>
        /// Sets visibility from the profile count, then connects the table to the shared data
        /// source and to a delegate holding this controller. Each call adds another pair of event
        /// subscriptions, and the only caller is AwakeFromNib.
        /// </summary>
        void RefreshView()
        {
            ProfileTableDataSource dataSource = ProfileTableDataSource.Instance();

            if (dataSource.ProfileList.Count == 0)
            {
                EmptyGrid.Hidden = false;
                ProfileGrid.Hidden = true;
                btnAddTop.Hidden = true;
            }
            else
            {
                EmptyGrid.Hidden = true;
                ProfileGrid.Hidden = false;
                btnAddTop.Hidden = false;
            }

            ProfileTable.DataSource = dataSource;
            ProfileTable.Delegate = new ProfileTableDelegate(this, dataSource);
            dataSource.ReloadTable += DataSource_ReloadTable;
            dataSource.CloseWindow += DataSource_CloseWindow;
        }

        /// <summary>
        /// Posted to the main thread; the 1.8 s delay lets the user see the final state before the
        /// window is minimized.
        /// </summary>
        private void DataSource_CloseWindow(object sender, EventArgs e)
        {
            BeginInvokeOnMainThread(async () =>
            {
                await System.Threading.Tasks.Task.Delay(1800);
                // Reads the app's main window when the delay ends, not this view's window; if no
                // window is main then, nothing is minimized.
                NSWindow window = NSApplication.SharedApplication.MainWindow;
                if (window != null)
                {
                    window.PerformMiniaturize(this);
                }
            });
        }

        /// <summary>
        /// Posts the refresh to the main thread, the only one where AppKit views may be touched.
        /// </summary>
        private void DataSource_ReloadTable(object sender, EventArgs e)
        {
            ProfileTable.BeginInvokeOnMainThread(() =>
            {
                // Reads back the data source set in RefreshView rather than the object that raised
                // the event.
                ProfileTableDataSource dataSource = ProfileTable.DataSource as ProfileTableDataSource;
                if (dataSource.ProfileList.Count == 0)
                {
                    EmptyGrid.Hidden = false;
                    ProfileGrid.Hidden = true;
                    btnAddTop.Hidden = true;
                }
                else
                {
                    EmptyGrid.Hidden = true;
                    ProfileGrid.Hidden = false;
                    btnAddTop.Hidden = false;
                }

                ProfileTable.ReloadData();
            });
        }



        void runConnectProcess(ProfileInfo info, string UserPass)
        {
            // The timeout defaults to 60 s when the setting is empty or not a number.
            string strTimeout = utility.ReadIniValue("Settings", "ConnectionTimeout");
            int TimeoutSec = 60;
            if (!String.IsNullOrEmpty(strTimeout))
            {
                // Example: "90" gives 90 and "abc" gives 60; a parsed 0 or negative value is
                // passed on unchanged.
                TimeoutSec = int.TryParse(strTimeout, out int parsed) ? parsed : 60;
            }
                
            // The password comes from the auth dialog and travels only in this command; the other
            // fields are copied from info.
            UICommand cmd = new UICommand()
            {
                Command = "Connect",
                ProfileName = info.ProfileName,
                ProfileIndex = info.ProfileIndex,
                VPNServer = info.VPNServer,
                UserName = info.UserName,
                UserPass = UserPass,
                ProfilePath = info.ProfilePath,
                md5String = info.md5String,
                ConnectionTimeout = TimeoutSec,
            };

            // The command is sent before the progress dialog opens; the dialog gets the same
            // ProfileInfo object.
            socketClient.SendMessage(cmd);

            var storyboard = NSStoryboard.FromName("Main", null);

            processDialog = storyboard.InstantiateControllerWithIdentifier("ConnectProcessingController") as ConnectProcessingController;
            processDialog.Presentor = this;
            processDialog.CurProfileInfo = info;
            PresentViewControllerAsModalWindow(processDialog);
        }

        /// <summary>
        /// Does nothing for null info or for a profile that is already connected. The auth dialog's
        /// DialogAccepted argument e is the entered password.
        /// </summary>
        public void Button_Click_Connect(ProfileInfo info)
        {
            if (info != null)
            {
                if (!info.IsConnected)
                {
                    var storyboard = NSStoryboard.FromName("Main", null);

                    var authDialog = storyboard.InstantiateControllerWithIdentifier("ConnectAuthController") as ConnectAuthController;

                    authDialog.Presentor = this;
                    authDialog.CurProfileInfo = info;

                    authDialog.DialogAccepted += (s, e) =>
                    {
                        // State is reset before sending: Connecting, a progress value of 2, and no
                        // error text, so the text from an earlier failure is cleared.
                        info.Status = VPNStatus.Connecting;
                        info.ProcessValue = 2;
                        info.ErrorMsg = null;

                        runConnectProcess(info, e);
                    };

                    PresentViewControllerAsModalWindow(authDialog);
                }
            }
        }

        /// <summary>
        /// info must not be null. The status becomes Pending at once, before any reply arrives; the
        /// command carries only the profile index.
        /// </summary>
        public void Button_Click_Disconnect(ProfileInfo info)
        {

            info.Status = VPNStatus.Pending;
            UICommand cmd = new UICommand()
            {
                Command = "DisConnect",
                ProfileIndex = info.ProfileIndex
            };

            socketClient.SendMessage(cmd);
        }

        /// <summary>
        /// Outlets are set from the storyboard and are null once ReleaseDesignerOutlets has run.
        /// </summary>
        [Outlet]
        AppKit.NSButton btnAddTop { get; set; }

        [Outlet]
        AppKit.NSBox EmptyGrid { get; set; }

        [Outlet]
        AppKit.NSImageView IconRalleZo { get; set; }

        [Outlet]
        AppKit.NSScrollView ProfileGrid { get; set; }

        [Outlet]
        AppKit.NSTableView ProfileTable { get; set; }

        /// <summary>
        /// Disposes each outlet and sets it to null; the null checks make a second call do nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (btnAddTop != null)
            {
                btnAddTop.Dispose();
                btnAddTop = null;
            }

            if (EmptyGrid != null)
            {
                EmptyGrid.Dispose();
                EmptyGrid = null;
            }

            if (ProfileGrid != null)
            {
                ProfileGrid.Dispose();
                ProfileGrid = null;
            }

            if (ProfileTable != null)
            {
                ProfileTable.Dispose();
                ProfileTable = null;
            }

            if (IconRalleZo != null)
            {
                IconRalleZo.Dispose();
                IconRalleZo = null;
            }
        }
    }
}

/*
 * At launch, brings the app and its main window to the front, loads stored logs through
 * LogsTableDataSource, starts the UDPClient, then adds a square status bar item whose menu can
 * show the window or quit. Quitting sends a "Stop" command through the client before the app ends.
 * Closing the last window leaves the app running, so the status menu and a dock reopen are the
 * ways back to the window. Both of those use the window captured at launch.
 */
using System;
using System.Timers;
using Foundation;
using AppKit;
using CommonData;

namespace VPNClientForm
{
    [Register("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
        /// <summary>
        /// Captured once at launch; if there is no main window then, Show and reopen have no window
        /// to bring back.
        /// </summary>
        NSWindow mainWindow;
        NSStatusItem statusItem;
        UDPClient socketClient = UDPClient.Instance();

        public AppDelegate()
        {
        }

        public override void DidFinishLaunching(NSNotification notification)
        {
            var app = NSApplication.SharedApplication;
            mainWindow = NSApplication.SharedApplication.MainWindow;

            app.ActivateIgnoringOtherApps(true);
            mainWindow?.MakeKeyAndOrderFront(this);

            Console.WriteLine("Hello, VPN Client Form");
            Console.WriteLine(utility.appSandboxPath);

            LogsTableDataSource dataSource = LogsTableDataSource.Instance();
            dataSource.loadLogs();

            // Started before the status menu exists, since the Quit item sends through this
            // client.
            socketClient.StartRun();

            //Status menu item
            statusItem = NSStatusBar.SystemStatusBar.CreateStatusItem(NSStatusItemLength.Square);

            statusItem.Button.Image = NSImage.ImageNamed("StatusBarIcon");
            statusItem.Button.ImageScaling = NSImageScale.ProportionallyUpOrDown;
            // The menu is popped up by hand at the current event, anchored to the status item's
            // button.
            statusItem.Button.Activated += delegate
            {
                NSMenu.PopUpContextMenu(statusItem.Menu, NSApplication.SharedApplication.CurrentEvent, statusItem.Button);
            };

            NSMenuItem showMenuItem = new NSMenuItem(NSBundle.MainBundle.GetLocalizedString("task_Show"), delegate
            {
                if (mainWindow != null)
                {
                    app.ActivateIgnoringOtherApps(true);
                    mainWindow.MakeKeyAndOrderFront(this);
                }
            });

            NSMenuItem quitMenuItem = new NSMenuItem(NSBundle.MainBundle.GetLocalizedString("task_Quit"), delegate
            {
                // Stop goes out before Terminate because WillTerminate does nothing and no code
                // runs after the app ends.
                UICommand cmd = new UICommand()
                {
                    Command = "Stop"
                };
                socketClient.SendMessage(cmd);
                NSApplication.SharedApplication.Terminate(this);
            });

            NSMenu menu = new NSMenu();
            menu.AddItem(showMenuItem);
            menu.AddItem(quitMenuItem);

            statusItem.Menu = menu;
        }

        public override void WillTerminate(NSNotification notification)
        {
        }

        public override bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
        {
            return false;
        }

        public override bool ApplicationShouldHandleReopen(NSApplication sender, bool hasVisibleWindows)
        {
            if (mainWindow != null)
            {
                mainWindow.MakeKeyAndOrderFront(this);
            }

            return true;
        }
    }
}

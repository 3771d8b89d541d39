// WARNING
//
// This file has been generated automatically by Xamarin Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;

namespace VPNClientForm
{
    [Register ("VPNStatusController")]
    partial class VPNStatusController
    {
        [Outlet]
        AppKit.NSButton btnRemote { get; set; }

        [Outlet]
        AppKit.NSButton btnStatus { get; set; }

        [Outlet]
        AppKit.NSTextField clientIPLabel { get; set; }

        [Outlet]
        AppKit.NSTextField dnsLabel { get; set; }

        [Outlet]
        AppKit.NSTextField durationLabel { get; set; }

        [Outlet]
        AppKit.NSBox lineStatus { get; set; }

        [Outlet]
        AppKit.NSBox lineSubnet { get; set; }

        [Outlet]
        AppKit.NSTextField peerLabel { get; set; }

        [Outlet]
        AppKit.NSTextField preceiveLabel { get; set; }

        [Outlet]
        AppKit.NSTextField profileNameLabel { get; set; }

        [Outlet]
        AppKit.NSTextField psentLabel { get; set; }

        [Outlet]
        AppKit.NSTextField receiveLabel { get; set; }

        [Outlet]
        AppKit.NSTextField sentLabel { get; set; }

        [Outlet]
        AppKit.NSTableView subnetTable { get; set; }

        [Outlet]
        AppKit.NSTabView tabStatus { get; set; }

        [Outlet]
        AppKit.NSTextField throughputLabel { get; set; }

        [Outlet]
        AppKit.NSTextField tunnelModeLabel { get; set; }

        [Action ("changeRemote:")]
        partial void changeRemote (Foundation.NSObject sender);

        [Action ("changeStatus:")]
        partial void changeStatus (Foundation.NSObject sender);

        [Action ("closeButton_Click:")]
        partial void closeButton_Click (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            
            if (btnRemote != null) {
                btnRemote.Dispose ();
                btnRemote = null;
            }
            if (btnStatus != null) {
                btnStatus.Dispose ();
                btnStatus = null;
            }
            if (clientIPLabel != null) {
                clientIPLabel.Dispose ();
                clientIPLabel = null;
            }
            if (dnsLabel != null) {
                dnsLabel.Dispose ();
                dnsLabel = null;
            }
            if (durationLabel != null) {
                durationLabel.Dispose ();
                durationLabel = null;
            }
            if (peerLabel != null) {
                peerLabel.Dispose ();
                peerLabel = null;
            }
            if (preceiveLabel != null) {
                preceiveLabel.Dispose ();
                preceiveLabel = null;
            }
            if (profileNameLabel != null) {
                profileNameLabel.Dispose ();
                profileNameLabel = null;
            }
            if (psentLabel != null) {
                psentLabel.Dispose ();
                psentLabel = null;
            }
            if (receiveLabel != null) {
                receiveLabel.Dispose ();
                receiveLabel = null;
            }
            if (sentLabel != null) {
                sentLabel.Dispose ();
                sentLabel = null;
            }
            if (subnetTable != null) {
                subnetTable.Dispose ();
                subnetTable = null;
            }
            if (tabStatus != null) {
                tabStatus.Dispose ();
                tabStatus = null;
            }
            if (throughputLabel != null) {
                throughputLabel.Dispose ();
                throughputLabel = null;
            }
            if (tunnelModeLabel != null) {
                tunnelModeLabel.Dispose ();
                tunnelModeLabel = null;
            }
            if (lineStatus != null) {
                lineStatus.Dispose ();
                lineStatus = null;
            }
            if (lineSubnet != null) {
                lineSubnet.Dispose ();
                lineSubnet = null;
            }
        }

    }
}

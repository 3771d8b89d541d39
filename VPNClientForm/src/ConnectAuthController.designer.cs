// WARNING
//
// This file has been generated automatically by Xamarin Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;

namespace VPNClientForm
{
    [Register ("ConnectAuthController")]
    partial class ConnectAuthController
    {
        [Outlet]
        AppKit.NSButton btnConnect { get; set; }

        [Outlet]
        AppKit.NSButton checkRember { get; set; }

        [Outlet]
        AppKit.NSButton eyeBtn { get; set; }

        [Outlet]
        AppKit.NSImageView ImageVPN { get; set; }

        [Outlet]
        AppKit.NSTextField passInvalidLabel { get; set; }

        [Outlet]
        AppKit.NSTextField profileNameLabel { get; set; }

        [Outlet]
        AppKit.NSTextField userName { get; set; }

        [Outlet]
        AppKit.NSTextField userPass { get; set; }

        [Outlet]
        AppKit.NSSecureTextField userPassSecure { get; set; }

        [Action ("cancel_Click:")]
        partial void cancel_Click (Foundation.NSObject sender);

        [Action ("connect_Click:")]
        partial void connect_Click (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (btnConnect != null) {
                btnConnect.Dispose ();
                btnConnect = null;
            }

            if (checkRember != null) {
                checkRember.Dispose ();
                checkRember = null;
            }
            if (eyeBtn != null) {
                eyeBtn.Dispose ();
                eyeBtn = null;
            }
            if (passInvalidLabel != null) {
                passInvalidLabel.Dispose ();
                passInvalidLabel = null;
            }
            if (profileNameLabel != null) {
                profileNameLabel.Dispose ();
                profileNameLabel = null;
            }
            if (userName != null) {
                userName.Dispose ();
                userName = null;
            }
            if (userPass != null) {
                userPass.Dispose ();
                userPass = null;
            }
            if (userPassSecure != null) {
                userPassSecure.Dispose ();
                userPassSecure = null;
            }
            if (ImageVPN != null) {
                ImageVPN.Dispose ();
                ImageVPN = null;
            }
        }
    }
}

// WARNING
//
// This file has been generated automatically by Xamarin Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;

namespace VPNClientForm
{
    [Register ("NotifyController")]
    partial class NotifyController
    {
        [Outlet]
        AppKit.NSButton checkNotShow { get; set; }

        [Action ("ok_Click:")]
        partial void ok_Click (Foundation.NSObject sender);

        void ReleaseDesignerOutlets ()
        {
            if (checkNotShow != null) {
                checkNotShow.Dispose ();
                checkNotShow = null;
            }
        }
    }
}

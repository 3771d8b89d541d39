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

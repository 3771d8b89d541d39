using System;

using Foundation;
using AppKit;

namespace VPNClientForm.Base.lproj
{
    /// <summary>
    /// Asks whether to restart now to use the chosen language. DialogAccepted carries the answer.
    /// </summary>
    public partial class RestartInfoController : NSViewController
    {
        public RestartInfoController (IntPtr handle) : base (handle)
        {
        }

        NSViewController _presentor;

        public NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        public EventHandler<bool> DialogAccepted;

        partial void ok_Click(NSObject sender)
        {
            DialogAccepted?.Invoke(this, true);
            Presentor.DismissViewController(this);
        }

        partial void cancel_Click(NSObject sender)
        {
            DialogAccepted?.Invoke(this, false);
            Presentor.DismissViewController(this);
        }
    }
}

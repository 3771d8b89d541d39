/*
 * A view controller for a yes/no dialog. Each button reports its answer through DialogAccepted and
 * then asks Presentor to dismiss the dialog.
 */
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

        #region Method Declaration

        /// <summary>
        /// A public delegate field, null until someone subscribes; the null checks below skip the
        /// call in that case.
        /// </summary>
        public EventHandler<bool> DialogAccepted;

        NSViewController _presentor;

        public NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        #endregion

        #region Button Event

        partial void ok_Click(NSObject sender)
        {
            if (DialogAccepted != null)
                DialogAccepted(this, true);
            // Presentor must be set before a button is pressed, or this line throws.
            Presentor.DismissViewController(this);
        }

        partial void cancel_Click(NSObject sender)
        {
            if (DialogAccepted != null)
                DialogAccepted(this, false);
            Presentor.DismissViewController(this);
        }

        #endregion
    }
}

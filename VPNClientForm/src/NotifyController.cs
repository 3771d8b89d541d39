using System;

using Foundation;
using AppKit;

namespace VPNClientForm
{
    /// <summary>
    /// The notice that the app keeps running in the status bar after its window is closed.
    /// </summary>
    public partial class NotifyController : NSViewController
    {
        public NotifyController (IntPtr handle) : base (handle)
        {
        }

        #region Method Declaration

        NSViewController _presentor;

        public NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        #endregion

        #region Button Event

        /// <summary>
        /// With "don't show again" checked, the notice is turned off in the settings.
        /// </summary>
        partial void ok_Click(NSObject sender)
        {
            if (checkNotShow.State == NSCellStateValue.On)
            {
                utility.WriteIniValue("Settings", "NotShowNotification", "True");
            }
            Presentor.DismissViewController(this);
        }

        #endregion
    }
}

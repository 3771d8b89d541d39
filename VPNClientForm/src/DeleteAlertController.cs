/*
 * Confirmation dialog for a profile. When its view appears, it locks the window against
 * full-screen and resizing and shows the server of CurProfileInfo. OK raises DialogAccepted and
 * then dismisses the dialog through Presentor; Cancel only dismisses. Callers must set
 * CurProfileInfo before the view appears and Presentor before a button is clicked, because both
 * are dereferenced without checks.
 */
using System;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using CoreAnimation;

namespace VPNClientForm
{
    [Register ("DeleteAlertController")]
    public class DeleteAlertController : NSViewController
    {

        private NSViewController _presentor;

        /// <summary>
        /// Public backing field for CurProfileInfo; setting either one changes the other.
        /// </summary>
        public ProfileInfo profileInfo;

        public ProfileInfo CurProfileInfo
        {
            get { return profileInfo; }
            set { profileInfo = value; }
        }
        public NSViewController Presentor 
		{
			get 
			{
				return this._presentor;	
			}
		    set
		    {
                this._presentor = value;
		    }
        }

        [Outlet]
        NSTextField label_connect { get; set; }

        #region Constructors

        // Called when created from unmanaged code
        public DeleteAlertController(IntPtr handle) : base(handle)
        {
        }

        #endregion
        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            NSWindow window = this.View.Window;

            window.StyleMask = window.StyleMask & ~(NSWindowStyle.FullScreenWindow | NSWindowStyle.Resizable);

            // Shows the VPN server, not the profile name, of the profile being confirmed.
            label_connect.StringValue = CurProfileInfo.VPNServer;
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        [Action ("btnCancel_Click:")]
        void btnCancel_Click(NSObject sender)
        {
            // Dismissal goes through the presenting controller, so Presentor must be the
            // controller that showed this dialog.
            this.Presentor.DismissViewController(this);
        }

        /// <summary>
        /// A public delegate field rather than an event, so any holder can replace or invoke it.
        /// </summary>
        public EventHandler DialogAccepted;

        [Action ("btnOK_Click:")]
        void btnOK_Click(NSObject sender)
        {
            // The handler runs before dismissal, while the dialog is still presented; with no
            // handler, OK only closes the dialog.
            if (DialogAccepted != null)
            {
                DialogAccepted(this, EventArgs.Empty);
            }
            this.Presentor.DismissViewController(this);
        }

        void ReleaseDesignerOutlets()
        {
            if (label_connect != null)
            {
                label_connect.Dispose();
                label_connect = null;
            }
        }
    }
}

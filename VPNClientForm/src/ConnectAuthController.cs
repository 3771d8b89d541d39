/*
 * Prompts for a user name and password before connecting with the profile in profileInfo, which
 * must be set through CurProfileInfo before the view appears. ViewWillAppear fills the dialog from
 * the profile. The Changed handlers keep a plain and a secure password field in step and gate the
 * Connect button. connect_Click records the user name and the remember choice through
 * ProfileTableDataSource. The password is not stored in the profile here; it leaves only as the
 * string argument of DialogAccepted.
 */
using System;

using Foundation;
using AppKit;

using CommonData;

namespace VPNClientForm
{
    public partial class ConnectAuthController : NSViewController
    {
        public ConnectAuthController (IntPtr handle) : base (handle)
        {
        }

        #region Override Methods

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        public override void KeyUp(NSEvent theEvent)
        {
            // theEvent.KeyCode == 36 -> Enter Key
            if (theEvent.KeyCode == 36)
            {
                // Same rule as btnConnect: Enter connects only when both user name and password
                // are non-empty.
                if (!string.IsNullOrEmpty (userName.StringValue) &&
                    !string.IsNullOrEmpty (userPass.StringValue))
                {
                    connect_Click(null);
                }
            }

            // 必須加這個 不然不會觸發到 txt press enter event
            base.KeyUp(theEvent);
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            // 關閉 Resize 視窗
            NSWindow window = this.View.Window;
            window.StyleMask &= ~NSWindowStyle.Resizable;

            // The remember checkbox mirrors IsSaved, and a stored user name is filled in only when
            // the profile is saved; otherwise the field is cleared.
            checkRember.State = profileInfo.IsSaved ? NSCellStateValue.On : NSCellStateValue.Off;

            if (profileInfo.IsSaved && !string.IsNullOrEmpty(profileInfo.UserName)){
                userName.StringValue = profileInfo.UserName;
            } else {
                userName.StringValue = "";
            }

            ImageVPN.Image = NSImage.ImageNamed(Converters.ConvertLogoImage(profileInfo.Type.ToString()));
            passInvalidLabel.Hidden = true;
            profileNameLabel.StringValue = profileInfo.ProfileName;
            // Computed once from the prefilled text; after that each Changed handler recomputes it
            // with the same rule.
            btnConnect.Enabled = (!string.IsNullOrEmpty(userName.StringValue) && !string.IsNullOrEmpty(userPass.StringValue));

            userName.Changed += UserName_Changed;
            userPass.Changed += UserPass_Changed;
            userPassSecure.Changed += UserPassSecure_Changed;
            eyeBtn.Activated += EyeBtn_Activated;

            // focus
            if(!string.IsNullOrEmpty(userName.StringValue)) {
                // With the user name already filled, focus goes to the secure password field.
                userPassSecure.SelectText(this);
            }
        }

        /// <summary>
        /// Swaps which password field is visible; their texts are kept equal, so nothing is lost on
        /// the switch. eye1 goes with the plain field hidden, eye2 with it shown.
        /// </summary>
        void EyeBtn_Activated (object sender, EventArgs e)
        {
            userPass.Hidden = !userPass.Hidden;
            userPassSecure.Hidden = !userPassSecure.Hidden;
            if (userPass.Hidden){
                eyeBtn.Image = NSImage.ImageNamed("eye1");
            }
            else {
                eyeBtn.Image = NSImage.ImageNamed("eye2");
            }
        }

        /// <summary>
        /// Copying each field into the other keeps userPass current whichever one the user types
        /// in, so the button check and connect_Click can read userPass alone.
        /// </summary>
        void UserPassSecure_Changed (object sender, EventArgs e)
        {
            userPass.StringValue = userPassSecure.StringValue;
            btnConnect.Enabled = (!string.IsNullOrEmpty(userName.StringValue) && !string.IsNullOrEmpty(userPass.StringValue));
        }

        void UserPass_Changed (object sender, EventArgs e)
        {
            userPassSecure.StringValue = userPass.StringValue;
            btnConnect.Enabled = (!string.IsNullOrEmpty(userName.StringValue) && !string.IsNullOrEmpty(userPass.StringValue));
        }

        void UserName_Changed (object sender, EventArgs e)
        {
            btnConnect.Enabled = (!string.IsNullOrEmpty(userName.StringValue) && !string.IsNullOrEmpty(userPass.StringValue));
        }

        #endregion

        #region Method Declaration

        NSViewController _presentor;
        public ProfileInfo profileInfo;
        public EventHandler<string> DialogAccepted;

        public NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        public ProfileInfo CurProfileInfo
        {
            get
            {
                return profileInfo;
            }
            set
            {
                profileInfo = value;
            }
        }

        #endregion

        #region Button Event

        partial void cancel_Click(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }

        partial void connect_Click(NSObject sender)
        {
            // The user name is written to the profile whether or not remember is checked; only the
            // flag passed to UpdateAuth differs.
            CurProfileInfo.UserName = userName.StringValue;

            // update auth information
            if (checkRember.State == NSCellStateValue.On)
            {
                ProfileTableDataSource.Instance ().UpdateAuth (CurProfileInfo.ProfileName ,true, userName.StringValue);
            }
            else{
                ProfileTableDataSource.Instance ().UpdateAuth (CurProfileInfo.ProfileName ,false, userName.StringValue);
            }

            // Receivers get the password before the dialog is dismissed.
            if(DialogAccepted != null)
                DialogAccepted(this, userPass.StringValue);

            Presentor.DismissViewController(this);
        }

        #endregion
    }
}

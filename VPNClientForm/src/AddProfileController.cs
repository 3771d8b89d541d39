/*
 * Runs a dialog that collects a profile name and a VPN server address, checks both as the user
 * types, and saves them as a new profile through ProfileTableDataSource. Each text change re-runs
 * one field's check and stores the result in a flag. It then shows or hides that field's error
 * label and recomputes the Add button from both flags and both non-empty texts. Enter and the Add
 * button both lead into add_Click, which, like cancel, dismisses through Presentor, so Presentor
 * must be assigned before either is used.
 */
using System;

using Foundation;
using AppKit;

namespace VPNClientForm
{
    public partial class AddProfileController : NSViewController
    {
        public AddProfileController (IntPtr handle) : base (handle)
        {
        }

        #region Override Methods

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            // 關閉 Resize 視窗
            NSWindow window = this.View.Window;
            window.StyleMask &= ~NSWindowStyle.Resizable;
        }

        public override void KeyUp(NSEvent theEvent)
        {
            // theEvent.KeyCode == 36 -> Enter Key
            if (theEvent.KeyCode == 36)
            {
                // Enter only adds when the same four conditions that enable btnAdd hold, so the
                // keyboard can't submit a form the button would refuse.
                if (serverInputValid == true && profileNameValid == true &&
                    !string.IsNullOrEmpty(TxtProfileName.StringValue) &&
                    !string.IsNullOrEmpty(TxtDomain.StringValue))
                {
                    add_Click(null);
                }
            }

            // 必須加這個 不然不會觸發到 txt press enter event
            base.KeyUp(theEvent);
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Both handlers ignore their arguments, so calling them with null before subscribing
            // sets the labels and the button for the initial text. The name check runs first while
            // serverInputValid still holds its default false, so the button reaches its real state
            // only after the domain check on the next line.
            TxtProfileName_Changed(null, null);
            TxtDomain_Changed(null, null);

            TxtDomain.Changed += TxtDomain_Changed;
            TxtProfileName.Changed += TxtProfileName_Changed;
            TxtDomain.EditingEnded += TxtDomain_EditingEnded;
            // Tab from the profile name field moves focus straight to the Add button.
            TxtProfileName.NextKeyView = btnAdd;
        }

        /// <summary>
        /// When the user leaves the server field while the profile name is empty, the server text
        /// is copied into the name. The name handler is then called directly so the copied name
        /// gets its path and duplicate checks and the button is recomputed.
        /// </summary>
        void TxtDomain_EditingEnded(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(TxtProfileName.StringValue))
            {
                TxtProfileName.StringValue = TxtDomain.StringValue;
                TxtProfileName_Changed(null, new EventArgs());
            }
        }

        void TxtProfileName_Changed(object sender, EventArgs e)
        {
            var profileName = TxtProfileName.StringValue;
            profileNameValid = checkProfileName(profileName);

            if (!profileNameValid)
            {
                profileNameInvalidLabel.StringValue = NSBundle.MainBundle.GetLocalizedString("msg_invalidPath");
                profileNameInvalidLabel.Hidden = false;
            }
            else
            {
                // The duplicate lookup runs only after the path check passes, so an invalid name
                // reports msg_invalidPath and never msg_profileExist.
                profileNameValid = !ProfileTableDataSource.Instance().CheckExist(profileName);

                if (!profileNameValid)
                {
                    profileNameInvalidLabel.StringValue = NSBundle.MainBundle.GetLocalizedString("msg_profileExist");
                    profileNameInvalidLabel.Hidden = false;
                }
                else
                {
                    profileNameInvalidLabel.Hidden = true;
                }
            }

            // An empty field passes its own check without an error label, so these non-empty tests
            // are what keep the button disabled on a blank form.
            btnAdd.Enabled = serverInputValid == true && profileNameValid == true &&
                !string.IsNullOrEmpty(TxtProfileName.StringValue) &&
                !string.IsNullOrEmpty(TxtDomain.StringValue);
        }

        void TxtDomain_Changed(object sender, EventArgs e)
        {
            var vpnServer = TxtDomain.StringValue;

            serverInputValid = checkVPNServer(vpnServer);

            if (serverInputValid)
            {
                domainInvalidLabel.Hidden = true;
            }
            else
            {
                domainInvalidLabel.StringValue = NSBundle.MainBundle.GetLocalizedString("msg_invalidIP");
                domainInvalidLabel.Hidden = false;
            }

            btnAdd.Enabled = serverInputValid == true && profileNameValid == true &&
                !string.IsNullOrEmpty(TxtProfileName.StringValue) &&
                !string.IsNullOrEmpty(TxtDomain.StringValue);
        }

        #endregion

        #region Method Declaration

        NSViewController _presentor;

        public NSViewController Presentor
        {
            get { return _presentor; }
            set { _presentor = value; }
        }

        /// <summary>
        /// The empty string is accepted so no error shows before typing; any other name is valid
        /// only when utility.IsValidFilePath accepts it.
        /// </summary>
        private bool checkProfileName(string profileName)
        {
            if (string.IsNullOrEmpty(profileName))
            {
                return true;
            }

            // do not allow invalid chars
            if (utility.IsValidFilePath(profileName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The server is valid when any of the domain, IPv4 or IPv6 tests accepts it; they run in
        /// that order and the first success returns.
        /// </summary>
        private bool checkVPNServer(string vpnServer)
        {
            // An empty server counts as valid so no error shows on an untouched field; the Add
            // button separately requires non-empty text.
            if (string.IsNullOrEmpty(vpnServer))
            {
                return true;
            }

            // domain
            if (utility.IsDomain(vpnServer))
            {
                return true;
            }

            // ipv4
            if (utility.IsIPAddress(vpnServer))
            {
                return true;
            }

            // ipv6
            if (utility.IsIPAddressV6(vpnServer))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Button Event

        partial void add_Click(NSObject sender)
        {
            // A result of -1 keeps the dialog open and raises no DialogAccepted; any other value
            // is treated as success.
            var result = ProfileTableDataSource.Instance().AddProfile(TxtProfileName.StringValue, TxtDomain.StringValue);

            if(result == -1)
            {
                return;
            }

            // Listeners hear about the new profile before the dialog is dismissed.
            if (DialogAccepted != null)
                DialogAccepted(this, EventArgs.Empty);

            Presentor.DismissViewController(this);
        }

        partial void cancel_Click(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }

        #endregion

        /// <summary>
        /// Both flags start false and are written only by the two Changed handlers; KeyUp and the
        /// button state read them.
        /// </summary>
        private bool serverInputValid;

        private bool profileNameValid;

        /// <summary>
        /// Raised with EventArgs.Empty only after AddProfile returns something other than -1.
        /// </summary>
        public System.EventHandler DialogAccepted;
    }
}

/*
 * Sets up the About dialog each time its view is about to appear. It removes the full-screen and
 * resizable styles from the hosting window. It fills the version label with a localized prefix
 * followed by the bundle's short version string. It turns the license label's existing text into
 * an underlined hyperlink, centered horizontally in its superview.
 */
using System;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using CoreAnimation;

namespace VPNClientForm
{
    [Register ("AboutController")]
    public class AboutController : NSViewController
    {
        private NSViewController _presentor;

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
        NSImageView ImageLogo { get; set; }

        [Outlet]
        NSTextField labelLicense { get; set; }

        [Outlet]
        NSTextField labelVersion { get; set; }
        #region Constructors

        // Called when created from unmanaged code
        public AboutController(IntPtr handle) : base(handle)
        {
        }

        #endregion

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            NSWindow window = this.View.Window;

            // AND-ing with the complement clears only these two style bits and keeps every other
            // bit the window already had.
            window.StyleMask = window.StyleMask & ~(NSWindowStyle.FullScreenWindow | NSWindowStyle.Resizable);
            labelVersion.StringValue = NSBundle.MainBundle.GetLocalizedString("about_version") + NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleShortVersionString").ToString();
            // A text field only makes a link attribute clickable when it is selectable and allows
            // editing text attributes, so both are set before the attributed string is assigned.
            labelLicense.Selectable = true;
            labelLicense.AllowsEditingTextAttributes = true;
            labelLicense.Bordered = false;
            labelLicense.Editable = false;
            var superview = labelLicense.Superview;

            // Autoresizing-mask constraints are turned off first so they cannot conflict with the
            // centering constraint added below.
            labelLicense.TranslatesAutoresizingMaskIntoConstraints = false;
            // Multiplier 1 and constant 0 make the label's center X exactly equal to its
            // superview's center X.
            var constraint = NSLayoutConstraint.Create(labelLicense, NSLayoutAttribute.CenterX, NSLayoutRelation.Equal, superview, NSLayoutAttribute.CenterX, 1, 0);

            string text = labelLicense.StringValue;
            // Reuses the label's current plain text and only adds a single underline and the link
            // attribute.
            NSMutableAttributedString linkString = new NSMutableAttributedString(text, new NSDictionary(NSStringAttributeKey.UnderlineStyle, NSUnderlineStyle.Single, NSStringAttributeKey.Link, new NSUrl("https://www.vendor.example/cloud/eula/")));

            labelLicense.AttributedStringValue = linkString;
            superview.AddConstraint(constraint);
        }

        /// <summary>
        /// Each outlet is disposed and then set to null, so the null checks let this run more than
        /// once.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (labelLicense != null)
            {
                labelLicense.Dispose();
                labelLicense = null;
            }

            if (labelVersion != null)
            {
                labelVersion.Dispose();
                labelVersion = null;
            }

            if (ImageLogo != null)
            {
                ImageLogo.Dispose();
                ImageLogo = null;
            }
        }
    }
}

// WARNING
//
// This file has been generated automatically by Xamarin Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;

namespace VPNClientForm
{
	[Register ("AddProfileController")]
	partial class AddProfileController
	{
		[Outlet]
		AppKit.NSButton btnAdd { get; set; }

        [Outlet]
        AppKit.NSTextField domainInvalidLabel { get; set; }

        [Outlet]
        AppKit.NSTextField profileNameInvalidLabel { get; set; }
        
        [Outlet]
		AppKit.NSTextField TxtDomain { get; set; }

		[Outlet]
		AppKit.NSTextField TxtProfileName { get; set; }

        [Action ("add_Click:")]
        partial void add_Click (Foundation.NSObject sender);

        [Action ("cancel_Click:")]
        partial void cancel_Click (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (btnAdd != null) {
				btnAdd.Dispose ();
				btnAdd = null;
			}
            if (domainInvalidLabel != null)
            {
                domainInvalidLabel.Dispose();
                domainInvalidLabel = null;
            }
            if (profileNameInvalidLabel != null)
            {
                profileNameInvalidLabel.Dispose();
                profileNameInvalidLabel = null;
            }
			if (TxtDomain != null) {
				TxtDomain.Dispose ();
				TxtDomain = null;
			}
			if (TxtProfileName != null) {
				TxtProfileName.Dispose ();
				TxtProfileName = null;
			}
        }
	}
}

// WARNING
//
// This file has been generated automatically by Xamarin Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;

namespace VPNClientForm
{
    [Register ("ConnectProcessingController")]
    partial class ConnectProcessingController
    {
        [Outlet]
        AppKit.NSImageView failedImage { get; set; }

        [Outlet]
        AppKit.NSProgressIndicator ProcessBar { get; set; }

        [Outlet]
        AppKit.NSImageView processImage { get; set; }

        [Outlet]
        AppKit.NSTextField resultLabel { get; set; }

        [Outlet]
        AppKit.NSTextField resultLabelBase { get; set; }

        [Outlet]
        AppKit.NSTextField statusLabel { get; set; }

        [Outlet]
        AppKit.NSImageView successImage { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (failedImage != null) {
                failedImage.Dispose ();
                failedImage = null;
            }
            if (ProcessBar != null) {
                ProcessBar.Dispose ();
                ProcessBar = null;
            }
            if (processImage != null) {
                processImage.Dispose ();
                processImage = null;
            }
            if (resultLabel != null) {
                resultLabel.Dispose ();
                resultLabel = null;
            }
            if (resultLabelBase != null) {
                resultLabelBase.Dispose ();
                resultLabelBase = null;
            }
            if (statusLabel != null) {
                statusLabel.Dispose ();
                statusLabel = null;
            }
            if (successImage != null) {
                successImage.Dispose ();
                successImage = null;
            }
        }
    }
}

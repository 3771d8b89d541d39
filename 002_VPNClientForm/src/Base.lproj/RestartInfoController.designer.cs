using Foundation;

namespace VPNClientForm.Base.lproj
{
    [Register ("RestartInfoController")]
    partial class RestartInfoController
    {
        [Action ("ok_Click:")]
        partial void ok_Click (Foundation.NSObject sender);

        [Action ("cancel_Click:")]
        partial void cancel_Click (Foundation.NSObject sender);
    }
}

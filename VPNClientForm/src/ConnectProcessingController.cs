/*
 * Shows the progress of a connection attempt for the profile set through CurProfileInfo, redrawing
 * on each PropertyChanged of that profile. ViewDidLoad draws the current state once,
 * ViewWillAppear subscribes and removes the close and resize controls, and ViewWillDisappear
 * unsubscribes. When ProcessValue reaches 100 the result is shown and closing is allowed again. A
 * successful connection then dismisses the dialog after 1200 ms through Presentor, unless the user
 * closed it first.
 */
using System;

using Foundation;
using AppKit;
using CommonData;

namespace VPNClientForm
{
    public partial class ConnectProcessingController : NSViewController
    {
        public ConnectProcessingController (IntPtr handle) : base (handle)
        {
        }

        #region Override Methods

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            // 關閉 關閉按鈕
            NSWindow window = this.View.Window;
            window.StyleMask &= ~(NSWindowStyle.Closable );

            // Closing, removed above, is restored in ProfileInfo_PropertyChanged once progress
            // reaches 100.
            window.StyleMask &= ~ NSWindowStyle.Resizable;

            profileInfo.PropertyChanged += ProfileInfo_PropertyChanged;
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // The handler ignores its arguments, so null draws the state the profile already has
            // before any change event arrives.
            ProfileInfo_PropertyChanged (null, null);
        }
            
        /// <summary>
        /// isClosed is set when the view is going away, so the delayed auto-close skips a second
        /// dismiss if the user already closed the dialog; the dialog stops following the profile
        /// until it appears again.
        /// </summary>
        public override void ViewWillDisappear ()
        {
            isClosed = true;
            profileInfo.PropertyChanged -= ProfileInfo_PropertyChanged;
            base.ViewWillDisappear ();
        }
        #endregion

        #region Event

        void ProfileInfo_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Updates are posted to the main thread because AppKit views must be changed there,
            // and this code does not fix the thread the event comes from.
            this.BeginInvokeOnMainThread(async delegate {
                ProcessBar.DoubleValue = profileInfo.ProcessValue;

                // Exactly 100 means finished: the progress widgets are hidden and the success or
                // failure image is chosen from IsConnected. Any other value shows the bar and
                // status text.
                if (profileInfo.ProcessValue == 100) {
                    processImage.Hidden = true;
                    ProcessBar.Hidden = true;
                    statusLabel.Hidden = true;

                    successImage.Hidden = !profileInfo.IsConnected;
                    failedImage.Hidden = profileInfo.IsConnected;

                    resultLabelBase.StringValue = Converters.ConvertVPNStatus (profileInfo.Status);
                    resultLabelBase.Hidden = false;
                    resultLabel.Hidden = Converters.ConvertResultLabelHidden (profileInfo.IsConnected);

                    // The failure detail combines Status and ErrorMsg and is filled only when the
                    // converter leaves resultLabel visible.
                    if (!resultLabel.Hidden) {
                        resultLabel.StringValue = Converters.ConvertFailedStatus(profileInfo.Status, profileInfo.ErrorMsg);
                    }

                    // 表示完成連線,自動關閉
                    NSWindow window = this.View.Window;
                    // The window may already be gone when this runs, so it is checked before
                    // closing is re-enabled.
                    if(window != null){
                        window.StyleMask |= NSWindowStyle.Closable;
                    }

                    // asyncClosed lets only the first finished, connected update schedule a
                    // dismiss, so later changes at 100 start no further delayed closes.
                    if (profileInfo.IsConnected && !asyncClosed)
                    {
                        asyncClosed = true;
                        // Awaiting the delay leaves the main thread free while the result stays
                        // visible for 1.2 seconds.
                        await System.Threading.Tasks.Task.Delay(1200);

                        // 如果尚未關閉則關閉
                        if (!isClosed)
                        {
                            Presentor.DismissViewController(this);
                        }
                    }

                }else{
                    successImage.Hidden = true;
                    failedImage.Hidden = true;
                    resultLabelBase.Hidden = true;
                    resultLabel.Hidden = true;
                    processImage.Hidden = false;
                    ProcessBar.Hidden = false;
                    statusLabel.StringValue = Converters.ConvertVPNStatus (profileInfo.Status);
                    statusLabel.Hidden = false;
                }
            });
        }
        #endregion

        #region Method Declaration
        NSViewController _presentor;
        ProfileInfo profileInfo;
        /// <summary>
        /// asyncClosed is set once a delayed dismiss is scheduled; isClosed is set once the view
        /// starts to disappear.
        /// </summary>
        bool asyncClosed=false;
        bool isClosed=false;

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
    }
}

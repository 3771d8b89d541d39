/*
 * Shows one VPN profile's connection details and its remote subnet list in a two-tab view, with
 * SubnetTableDataSource and SubnetTableDelegate feeding the subnet table. CurProfileInfo must be
 * set before the view appears, because ViewWillAppear reads profileInfo.Detail at once. While the
 * view is visible, each Detail change notification reruns refreshData on the main thread.
 * refreshData rewrites every label and builds a new data source and delegate for the table. The
 * tab buttons switch pages, toggle the underline lines and set the tab tints.
 */
using System;
using System.Collections.Generic;

using Foundation;
using AppKit;
using CommonData;

namespace VPNClientForm
{
    public partial class VPNStatusController : NSViewController
    {
        public VPNStatusController (IntPtr handle) : base (handle)
        {
        }

        #region Override Methods
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // changeRemote and changeStatus set their tints after calling SelectAt, so their named
            // colors are the ones left if this handler runs during that call.
            tabStatus.DidSelect += TabStatus_DidSelect;
        }

        void TabStatus_DidSelect (object sender, NSTabViewItemEventArgs e)
        {
            // Tab index 1 is the remote subnet page, index 0 the status page.
            if(tabStatus.Items[1].TabState == NSTabState.Selected) {
                btnStatus.ContentTintColor = NSColor.SystemGray;
                btnRemote.ContentTintColor = NSColor.Black;
            }else{
                btnStatus.ContentTintColor = NSColor.Black;
                btnRemote.ContentTintColor = NSColor.SystemGray;
            }
        }

        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            // 關閉 Resize 視窗
            NSWindow window = this.View.Window;
            window.StyleMask &= ~NSWindowStyle.Resizable;

            // Subscribes on every appearance and unsubscribes when the view goes away, so a
            // reopened view refreshes once per change and a closed one not at all.
            profileInfo.Detail.PropertyChanged += Detail_PropertyChanged;

            // Fills the labels straight away, so the view shows current values before any change
            // notification arrives.
            refreshData();
        }

        public override void ViewWillDisappear()
        {
            profileInfo.Detail.PropertyChanged -= Detail_PropertyChanged;
            base.ViewWillDisappear();
        }

        /// <summary>
        /// The refresh is posted to the main thread, the only one where AppKit views may be
        /// touched.
        /// </summary>
        void Detail_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.BeginInvokeOnMainThread (delegate {
                refreshData();
            });
        }

        private void refreshData(){
            profileNameLabel.StringValue = profileInfo.ProfileName;
            peerLabel.StringValue = profileInfo.Detail.Peer;
            tunnelModeLabel.StringValue = profileInfo.Detail.TunnelMode;
            durationLabel.StringValue = profileInfo.Detail.Duration;
            clientIPLabel.StringValue = profileInfo.Detail.ClientIP;
            dnsLabel.StringValue = profileInfo.Detail.DNSServer;

            // Sent and received totals go through the same byte formatter, so both labels use the
            // same units.
            sentLabel.StringValue = Converters.ConvertBytes (profileInfo.Detail.BytesS);
            receiveLabel.StringValue = Converters.ConvertBytes (profileInfo.Detail.BytesR);

            // for throughput
            object[] throughputs = { profileInfo.Detail.BytesSd, profileInfo.Detail.BytesRd, profileInfo.Detail.ConnectedTime };
            // ConvertThroughput receives the three values in the array order above, so adding or
            // reordering elements changes what it gets in each slot.
            throughputLabel.StringValue = Converters.ConvertThroughput (throughputs);

            // update subnet table
            SubnetTableDataSource dataSource = new SubnetTableDataSource ();

            // Copies the entries into a new source on every refresh, so the table reads its own
            // list rather than the profile's SubnetList.
            for (int i = 0; i < profileInfo.SubnetList.Count; i++) {
                dataSource.Subnets.Add (profileInfo.SubnetList [i]);
            }

            // The delegate must wrap the same source instance, because GetViewForItem indexes that
            // source's Subnets with rows counted by its GetRowCount.
            subnetTable.DataSource = dataSource;
            subnetTable.Delegate = new SubnetTableDelegate (dataSource);
        }

        #endregion

        #region Method Declaration
        NSViewController _presentor;
        /// <summary>
        /// Holds the same storage as CurProfileInfo; it must be non-null when the view appears, or
        /// the Detail subscription fails.
        /// </summary>
        public ProfileInfo profileInfo;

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

        partial void closeButton_Click(NSObject sender)
        {
            Presentor.DismissViewController(this);
        }


        partial void changeRemote(NSObject sender)
        {
            // Index 1 matches the page that TabStatus_DidSelect checks for the remote subnet tab.
            tabStatus.SelectAt (1);
            lineStatus.Hidden = true;
            lineSubnet.Hidden = false;
            // These handlers use named asset colors, while TabStatus_DidSelect uses system gray
            // and black.
            btnStatus.ContentTintColor = NSColor.FromName ("ColorTabInactive");
            btnRemote.ContentTintColor = NSColor.FromName ("ColorTabActive");

        }

        partial void changeStatus(NSObject sender)
        {
            tabStatus.SelectAt (0);
            lineSubnet.Hidden = true;
            lineStatus.Hidden = false;
            btnRemote.ContentTintColor = NSColor.FromName ("ColorTabInactive");
            btnStatus.ContentTintColor = NSColor.FromName ("ColorTabActive");
        }

        #endregion
    }

    // subnet data source
    public class SubnetTableDataSource : NSTableViewDataSource
    {
        /// <summary>
        /// GetRowCount reports this list's count, so the table shows exactly the entries added
        /// before it asks for rows.
        /// </summary>
        public List<subnet> Subnets = new List<subnet> ();

        public SubnetTableDataSource (){
        }

        public override nint GetRowCount (NSTableView tableView)
        {
            return Subnets.Count;
        }
    }

    // subnet data view
    public class SubnetTableDelegate : NSTableViewDelegate
    {
        private const string CellIdentifier = "SubnetCell";
        private SubnetTableDataSource DataSource;

        public SubnetTableDelegate (SubnetTableDataSource dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>
        /// Views are reused through MakeView by identifier and created only when none is available;
        /// a column matching neither identifier keeps whatever text the view had before.
        /// </summary>
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // MakeView returns null when no view with this identifier is available for reuse; the
            // branch below then builds a borderless, read-only label.
            var view = (NSTextField)tableView.MakeView (CellIdentifier, this);
            if (view == null) {
                view = new NSTextField ();
                view.Identifier = CellIdentifier;
                view.BackgroundColor = NSColor.Clear;
                view.Bordered = false;
                view.Selectable = false;
                view.Editable = false;
            }

            switch (tableColumn.Identifier) {
                case "AutomaticTableColumnIdentifier.0":
                    // The row comes from the range GetRowCount reported, so it is an index into
                    // Subnets; column 0 shows Destination and column 1 shows Netmask.
                    view.StringValue = DataSource.Subnets[(int)row].Destination;
                    break;
                case "AutomaticTableColumnIdentifier.1":
                    view.StringValue = DataSource.Subnets[(int)row].Netmask;
                    break;
            }

            return view;
        }
    }
}

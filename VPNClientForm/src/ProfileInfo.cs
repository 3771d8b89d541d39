/*
 * Holds the editable settings and live connection state of one VPN profile as bindable properties.
 * Every settable property except ProfileIndex and md5String stores its value and then raises
 * PropertyChanged with its own name, so a bound view refreshes after each assignment. Connection
 * figures live in a nested VPNDetail, and routes live in an observable collection of subnet
 * objects. ToString renders a short single-quoted summary.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace VPNClientForm
{
	public class ProfileInfo : INotifyPropertyChanged
	{
		private string profileName = "";
		private string vpnServer = "" ;
		private string userName = "";
		private string profilePath = "";
		/// <summary>
		/// New profiles start as Pending, and their text fields start as empty strings rather than
		/// null.
		/// </summary>
		private VPNStatus status = VPNStatus.Pending;
		private string errorMsg = "";
		private bool _isConnected = false;
		private bool _isEdit = false;
		private bool _isSaved = false;
		private int _processValue = 2;
		private int retryTimes = 0;
		/// <summary>
		/// Changes to fields inside Detail, or to the items of SubnetList, are raised by those
		/// objects and not by this class. Only replacing the whole object raises Detail or
		/// SubnetList here.
		/// </summary>
		private VPNDetail detail = new VPNDetail ();
		private ObservableCollection<subnet> subnetlist = new ObservableCollection<subnet>();

		public string ProfileName {
			get { 
				return profileName;
			}
			set { 
				profileName = value;
				OnPropertyChanged ("ProfileName");
			}
		}

		public string VPNServer {
			get { 
				return vpnServer;
			}
			set { 
				vpnServer = value;
				OnPropertyChanged ("VPNServer");
			}
		}

		public string UserName {
			get { 
				return userName;
			}
			set { 
				userName = value;
				OnPropertyChanged ("UserName");
			}
		}

		/// <summary>
		/// These two auto-properties raise no notification, so bound views do not see later changes
		/// to them.
		/// </summary>
		public string ProfileIndex { get; set; }

		public string md5String { get; set; }

		/// <summary>
		/// This property has no setter, so every instance reports OpenVPN.
		/// </summary>
		public VPNType Type { get; } = VPNType.OpenVPN;

		public string ProfilePath {
			get { 
				return profilePath;
			}
			set { 
				profilePath = value;
				OnPropertyChanged ("ProfilePath");
			}
		}

		public VPNStatus Status {
			get { 
				return status;
			}
			set { 
				status = value;
				OnPropertyChanged ("Status");
			}
		}

		public string ErrorMsg {
			get { 
				return errorMsg;
			}
			set { 
				errorMsg = value;
				OnPropertyChanged ("ErrorMsg");
			}
		}

		public bool IsConnected {
			get { 
				return _isConnected;
			}
			set { 
				_isConnected = value;
				OnPropertyChanged ("IsConnected");
			}
		}

		public bool IsEdit {
			get { 
				return _isEdit;
			}
			set { 
				_isEdit = value;
				OnPropertyChanged ("IsEdit");
			}
		}

		public bool IsSaved {
			get { 
				return _isSaved;
			}
			set { 
				_isSaved = value;
				OnPropertyChanged ("IsSaved");
			}
		}

		public int ProcessValue {
			get { 
				return _processValue;
			}
			set { 
				_processValue = value;
				OnPropertyChanged ("ProcessValue");
			}
		}

		public int RetryTimes {
			get { 
				return retryTimes;
			}
			set { 
				retryTimes = value;
				OnPropertyChanged ("RetryTimes");
			}
		}

		public VPNDetail Detail {
			get { 
				return detail;
			}
			set { 
				detail = value;
				OnPropertyChanged ("Detail");
			}
		}

		public ObservableCollection<subnet> SubnetList {
			get { 
				return subnetlist;
			}
			set { 
				subnetlist = value;
				OnPropertyChanged ("SubnetList");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// No check for an unchanged value is made, so assigning the same value still notifies.
			// The null test skips raising when nothing is subscribed.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// For VPNServer "a", ProfileName "b" and IsSaved false, the result is
		/// {'VPNServer':'a','ProfileName':'b'}. UserName is added before the closing brace only
		/// when IsSaved is true.
		/// </summary>
		public override string ToString()
		{
			string name =  "{'VPNServer':'" + VPNServer + "','ProfileName':'" + ProfileName + "'";
			if (IsSaved)
			{
				name += ",'UserName':'" + UserName + "'";
			}
			name += "}";
			return name;
		}
	}
}

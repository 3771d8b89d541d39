/*
 * Represents one route entry as a destination and netmask pair, both empty strings by default.
 * Each setter raises PropertyChanged with the property's name so bound lists show edits.
 */
using System.ComponentModel;

namespace VPNClientForm
{
	public class subnet : INotifyPropertyChanged
	{
		string destination = "";
		string netmask = "";

		public string Destination {
			get { 
				return destination;
			}
			set { 
				destination = value;
				OnPropertyChanged ("Destination");
			}
		}
		public string Netmask {
			get { 
				return netmask;
			}
			set { 
				netmask = value;
				OnPropertyChanged ("Netmask");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

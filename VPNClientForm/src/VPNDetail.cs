/*
 * Holds the live statistics shown for one VPN connection. Each is a bindable property that raises
 * PropertyChanged with its own name after every assignment, even when the value is unchanged.
 * Nothing here computes one value from another. Duration, Throughput and the packet counts are
 * stored as ready-made strings, the byte counts as doubles and ConnectedTime as a long, all set
 * from outside this class.
 */
using System;
using System.ComponentModel;

namespace VPNClientForm
{
	public class VPNDetail : INotifyPropertyChanged
	{
		private String peer = "";
		/// <summary>
		/// This field starts as "Split Tunnel" rather than empty, unlike the other text fields.
		/// </summary>
		private String tunnelMode = "Split Tunnel";
		/// <summary>
		/// The numeric fields start at zero by default.
		/// </summary>
		private long connectedTime;
		private String duration = "";
		private String clientIP = "";
		private String dnsServer = "";
		private double bytesS;
		private double bytesR;
		private double bytesSd;
		private double bytesRd;
		private String packetsS = "";
		private String packetsR = "";
		private String throughput = "";


		public String Peer
		{
			get
			{
				return peer;
			}
			set
			{
				peer = value;
				OnPropertyChanged("Peer");
			}
		}

		public String TunnelMode
		{
			get
			{
				return tunnelMode;
			}
			set
			{
				tunnelMode = value;
				OnPropertyChanged("TunnelMode");
			}
		}

		public long ConnectedTime
		{
			get
			{
				return connectedTime;
			}
			set
			{
				connectedTime = value;
				OnPropertyChanged("ConnectedTime");
			}
		}

		public String Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
				OnPropertyChanged("Duration");
			}
		}

		public String ClientIP
		{
			get
			{
				return clientIP;
			}
			set
			{
				clientIP = value;
				OnPropertyChanged("ClientIP");
			}
		}

		public String DNSServer
		{
			get
			{
				return dnsServer;
			}
			set
			{
				dnsServer = value;
				OnPropertyChanged("DNSServer");
			}
		}

		public double BytesS
		{
			get
			{
				return bytesS;
			}
			set
			{
				bytesS = value;
				OnPropertyChanged("BytesS");
			}
		}

		public double BytesR
		{
			get
			{
				return bytesR;
			}
			set
			{
				bytesR = value;
				OnPropertyChanged("BytesR");
			}
		}

		/// <summary>
		/// This property is stored and raised like BytesS and BytesR, and this class makes no link
		/// between them.
		/// </summary>
		public double BytesSd {
			get { 
				return bytesSd;
			}
			set { 
				bytesSd = value;
				OnPropertyChanged ("BytesSd");
			}
		}

		public double BytesRd {
			get { 
				return bytesRd;
			}
			set { 
				bytesRd = value;
				OnPropertyChanged ("BytesRd");
			}
		}

		public String PacketsS
		{
			get
			{
				return packetsS;
			}
			set
			{
				packetsS = value;
				OnPropertyChanged("PacketsS");
			}
		}

		public String PacketsR
		{
			get
			{
				return packetsR;
			}
			set
			{
				packetsR = value;
				OnPropertyChanged("PacketsR");
			}
		}

		public String Throughput
		{
			get
			{
				return throughput;
			}
			set
			{
				throughput = value;
				OnPropertyChanged("Throughput");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Nothing is raised while no handler is attached. The method is protected virtual so a
		/// derived class can change or extend how notifications go out.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

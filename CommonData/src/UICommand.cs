/*
 * Holds command data as two serializable property bags: UICommand carries profile, server,
 * credential, path and timeout fields, while HelperCommand carries profile fields and a message.
 */
using System;

namespace CommonData
{
	[Serializable]
	public class UICommand
	{
		public string Command { get; set; }
		public string md5String { get; set; }
		public string ProfileName { get; set; }
		public string ProfileIndex { get; set; }
		public string VPNServer { get; set; }
		public string UserName { get; set; }
		public string UserPass { get; set; }
		public string ProfilePath { get; set; }
		/// <summary>
		/// This is the only non-string field, so it defaults to zero rather than null when left
		/// unset.
		/// </summary>
		public Int32 ConnectionTimeout { get; set; }
	}	

	[Serializable]
	public class HelperCommand
	{
		public string Command { get; set; }
		public string ProfileName { get; set; }
		public string ProfileIndex { get; set; }
		public string Message { get; set; }
	}

}

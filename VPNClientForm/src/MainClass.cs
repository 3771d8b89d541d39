/*
 * Entry point: initializes AppKit, then runs the application's event loop.
 */
using AppKit;

namespace VPNClientForm
{
	static class MainClass
	{
		static void Main(string[] args)
		{
			NSApplication.Init();
			NSApplication.Main(args);
		}
	}
}

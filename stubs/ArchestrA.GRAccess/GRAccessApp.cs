// Stand-in for the GRAccess COM server's application class. The real server runs on a Windows
// galaxy repository node and hands out COM objects, which GalaxyBrowser releases with
// Marshal.FinalReleaseComObject; a managed object can't serve that, so this stand-in serves no
// galaxy: creating it fails as creating an unregistered COM class does.
namespace ArchestrA.GRAccess
{
	using System.Runtime.InteropServices;

	public class GRAccessApp : IGRAccess
	{
		private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
		private const string NOT_INSTALLED = "The GRAccess COM server is not installed on this machine.";

		public GRAccessApp()
		{
			throw new COMException(NOT_INSTALLED, REGDB_E_CLASSNOTREG);
		}

		public IGalaxies QueryGalaxies(string GRNodeName = null)
		{
			throw new COMException(NOT_INSTALLED, REGDB_E_CLASSNOTREG);
		}
	}
}

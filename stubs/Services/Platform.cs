// Stand-in for the device's native dialog: prints the question; the next typed line answers it,
// `yes` for ok and anything else for cancel.
namespace PriveLio {
	public static class Platform {
		static System.Action<bool> pending;

		public static void SystemAlert (string title, string message, string ok, string cancel, System.Action<bool> onClose)
		{
			System.Console.WriteLine(string.Format("[alert] {0} | {1} | {2} / {3}", title, message, ok, cancel));
			pending = onClose;
		}

		/// <summary>
		/// Gives a typed line to the open dialog, if one is open. True when it took the line.
		/// </summary>
		internal static bool Answer (string line)
		{
			System.Action<bool> onClose = pending;
			pending = null;
			if (onClose != null) {
				onClose(line.Trim() == "yes");
			}
			return onClose != null;
		}
	}
}

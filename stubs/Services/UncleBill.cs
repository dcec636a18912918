// Stand-in for the store service: OpenStore prints that the store page opens; nothing is bought.
namespace PriveLio.Store {
	public static class UncleBill {
		public static void OpenStore ()
		{
			System.Console.WriteLine("[store] open the store page");
		}
	}
}

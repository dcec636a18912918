namespace PriveLio {
	/// <summary>
	/// An item of the Wallet, by name.
	/// </summary>
	public class InventoryItem {
		public string name;

		public InventoryItem (string _name)
		{
			name = _name;
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

namespace PriveLio {
	/// <summary>
	/// The player's items by name, counts kept in PlayerPrefs. A new player holds the start counts.
	/// Every change is reported through itemChangedCallback with the new count.
	/// </summary>
	public static class Wallet {

		const string KEY_PREFIX = "wallet_";
		static readonly Dictionary<string, int> startCounts = new Dictionary<string, int> { { "hint", 5 } };

		public static event System.Action<InventoryItem, int> itemChangedCallback;

		public static int GetItemCount (string name)
		{
			int startCount;
			startCounts.TryGetValue(name, out startCount);
			return PlayerPrefs.GetInt(KEY_PREFIX + name, startCount);
		}

		public static void Gain (string name, int count)
		{
			SetItemCount(name, GetItemCount(name) + count);
		}

		/// <summary>
		/// Spends count of the item; false, spending nothing, when there are fewer.
		/// </summary>
		public static bool Use (string name, int count)
		{
			if (GetItemCount(name) < count) {
				return false;
			}
			SetItemCount(name, GetItemCount(name) - count);
			return true;
		}

		static void SetItemCount (string name, int count)
		{
			PlayerPrefs.SetInt(KEY_PREFIX + name, count);
			PlayerPrefs.Save();
			if (itemChangedCallback != null) {
				itemChangedCallback(new InventoryItem(name), count);
			}
		}
	}
}

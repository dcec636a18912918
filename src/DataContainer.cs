using UnityEngine;
using System.IO;

/// <summary>
/// Loads T once from the levels file in Resources through DataBuilder, and keeps it.
/// </summary>
public static class DataContainer<T> where T : class {

	const string RESOURCE_NAME = "levels";
	static T data;

	public static T Data {
		get {
			if (data == null) {
				TextAsset asset = (TextAsset) Resources.Load(RESOURCE_NAME);
				using (MemoryStream stream = new MemoryStream(asset.bytes)) {
					data = (T) new DataBuilder().Deserialize(stream, null, typeof(T));
				}
			}
			return data;
		}
	}
}

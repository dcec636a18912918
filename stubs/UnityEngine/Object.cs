// Stand-in for the Unity engine's Object: the base of every engine object. Instantiate copies a
// game object with its components and children, and points the copied fields that held parts of
// the original at the matching parts of the copy, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		int id = ++lastId;
		public virtual string name { get; set; }

		public int GetInstanceID ()
		{
			return id;
		}

		public static Object Instantiate (Object original)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject.copying = true;
			GameObject copy = source.Copy(copies);
			foreach (Object part in copies.Values) {
				if (part is Component) {
					Redirect(part, copies);
				}
			}
			GameObject.copying = false;
			copy.Wake();
			return copies[original];
		}

		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			go.transform.parent = null;
			go.Forget();
		}

		static void Redirect (Object part, Dictionary<Object, Object> copies)
		{
			for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(part);
					Object copied;
					if (value is Object && copies.TryGetValue((Object) value, out copied)) {
						field.SetValue(part, copied);
					} else if (value is Object[]) {
						Array items = (Array) ((Array) value).Clone();
						for (int i = 0; i < items.Length; i++) {
							if (items.GetValue(i) != null && copies.TryGetValue((Object) items.GetValue(i), out copied)) {
								items.SetValue(copied, i);
							}
						}
						field.SetValue(part, items);
					}
				}
			}
		}

		internal Object CopyOf ()
		{
			Object copy = (Object) MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}
	}
}

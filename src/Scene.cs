using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Opens scenes and popups by their root object's name. Scenes are remembered with the param they
/// were entered with, so that Back returns to the one before; popups stack over the scene.
/// </summary>
public static class Scene {

	#region VARIABLES
	class Entry
	{
		public GameObject root;
		public object param;
		public System.Action<object> onClose;
	}

	static Entry current;
	static Stack<Entry> history = new Stack<Entry>();
	static Stack<Entry> popups = new Stack<Entry>();

	public static float SceneChangeTime = 0.5f;
	#endregion// VARIABLES

	#region PUBLIC INTERFACE
	public static void ChangeTo (string name, object param = null)
	{
		if (current != null) {
			Leave();
			history.Push(current);
		}
		Enter(new Entry { root = Find(name), param = param });
	}

	public static void Back ()
	{
		if (history.Count == 0) {
			return;
		}
		Leave();
		Enter(history.Pop());
	}

	public static void ShowPopup (string name, object param = null, System.Action<object> onClose = null)
	{
		Entry popup = new Entry { root = Find(name), param = param, onClose = onClose };
		popups.Push(popup);
		popup.root.SetActive(true);
		popup.root.GetComponent<IPopupWnd>().OnEnterPopup(param);
	}

	public static void ClosePopup (object result = null)
	{
		Entry popup = popups.Pop();
		popup.root.GetComponent<IPopupWnd>().OnLeavePopup();
		popup.root.SetActive(false);
		if (popup.onClose != null) {
			popup.onClose(result);
		}
	}

	/// <summary>
	/// The device's back key: the top popup, else the current scene, gets OnEscape.
	/// </summary>
	public static void Escape ()
	{
		GameObject target = popups.Count > 0 ? popups.Peek().root : current.root;
		target.SendMessage("OnEscape");
	}

	public static Bounds GetBound (GameObject obj)
	{
		return new Bounds(obj.transform.position, Vector3.zero);
	}
	#endregion// PUBLIC INTERFACE

	#region PRIVATE FUNCTIONS
	static GameObject Find (string name)
	{
		return Resources.FindObjectsOfTypeAll<GameObject>().First(obj => obj.transform.parent == null && obj.name == name);
	}

	static void Enter (Entry scene)
	{
		current = scene;
		scene.root.SetActive(true);
		scene.root.GetComponent<IGameScene>().OnEnterScene(scene.param);
	}

	static void Leave ()
	{
		current.root.GetComponent<IGameScene>().OnLeaveScene();
		current.root.SetActive(false);
	}
	#endregion// PRIVATE FUNCTIONS
}

/// <summary>
/// A scene's handler: Scene.ChangeTo and Scene.Back call it as the scene is entered and left.
/// </summary>
public interface IGameScene {
	void OnEnterScene (object param = null);
	void OnLeaveScene ();
}

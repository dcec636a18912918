/// <summary>
/// A scene's or popup's handler.
/// </summary>
public interface IHandlerBase {
	void DoDataExchange ();
}

// Stand-in for the analytics service: prints the event it was sent.
public static class DWATTHelper {
	public static void endStageEvent (bool value1, bool value2)
	{
		System.Console.WriteLine(string.Format("[analytics] endStageEvent {0} {1}", value1, value2));
	}
}

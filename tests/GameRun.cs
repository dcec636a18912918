using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

// Tests share the console, the working directory and the prefs file: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as its start does. Each run loads the game into a load context of its own, so
/// that it begins with fresh static state as a new process would; a test's prefs file lives in a
/// new working directory.
/// </summary>
public sealed class GameRun {
	readonly Assembly game;
	readonly StringWriter output = new StringWriter();

	GameRun ()
	{
		game = new AssemblyLoadContext(null).LoadFromAssemblyPath(typeof(Program).Assembly.Location);
		Console.SetOut(output);
		Call("Program", "Start");
	}

	/// <summary>
	/// A first start: no prefs.
	/// </summary>
	public static GameRun New ()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
		return new GameRun();
	}

	/// <summary>
	/// Ends the program, which saves the prefs, and starts it again.
	/// </summary>
	public GameRun Restart ()
	{
		Call("UnityEngine.PlayerPrefs", "Save");
		return new GameRun();
	}

	/// <summary>
	/// Types the lines; returns what the game printed meanwhile.
	/// </summary>
	public string Do (params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) {
			Call("Program", "Command", line);
		}
		return output.ToString().Substring(start);
	}

	/// <summary>
	/// What `show` prints of the named object and what it holds, or null when it is not on screen.
	/// </summary>
	public string Shown (string name)
	{
		string[] lines = Do("show").Split('\n');
		int at = Array.FindIndex(lines, line => line.Trim() == name || line.TrimStart().StartsWith(name + " "));
		if (at < 0) {
			return null;
		}
		int indent = lines[at].Length - lines[at].TrimStart().Length;
		return string.Join("\n", lines.Skip(at).TakeWhile((line, i) => i == 0 || line.Length - line.TrimStart().Length > indent));
	}

	public void ClearLevel1 ()
	{
		Do("drag 0 1 2", "drag 5 4 3", "drag 6 7 8", "wait 1");
	}

	public object Call (string type, string method, params object[] args)
	{
		return game.GetType(type).GetMethod(method).Invoke(null, args);
	}

	/// <summary>
	/// Sets a static field; a string sets an enum field by name.
	/// </summary>
	public void Set (string type, string field, object value)
	{
		FieldInfo info = game.GetType(type).GetField(field);
		info.SetValue(null, info.FieldType.IsEnum ? Enum.Parse(info.FieldType, (string) value) : value);
	}

	public dynamic Data {
		get { return game.GetType("DataContainer`1").MakeGenericType(game.GetType("Data.Root")).GetProperty("Data").GetValue(null); }
	}
}

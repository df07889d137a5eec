using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the player's scene in a fresh data folder, steps frames of a sixtieth of a second and
/// presses buttons through the player's commands. A logged exception fails the test.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	protected readonly string data = Directory.CreateTempSubdirectory().FullName;
	protected Scene scene;

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		Console.SetOut(log);
	}

	/// <summary>
	/// The scripts' statics start from their defaults, as in a new process.
	/// </summary>
	protected void Start(int seed = 86)
	{
		foreach (Type t in typeof(Main).Assembly.GetTypes().Where(t => t.Namespace == null))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly && !f.IsLiteral))
			{
				f.SetValue(null, null);
			}
		}
		UnityEngine.Random.InitState(seed);
		scene = new Scene();
		Step(0.1F);
	}

	protected void Step(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60F); i++)
		{
			scene.Frame(1F / 60F);
		}
	}

	protected void Press(string command)
	{
		scene.Command(command);
		Step(0.1F);
	}

	/// <summary>
	/// Plays a run until an enemy ends it and the menu is back.
	/// </summary>
	protected void Run()
	{
		Press("play");
		for (int i = 0; i < 36000 && Game.game.gaming; i++)
		{
			scene.Frame(1F / 60F);
		}
		Step(1.5F);
	}

	protected void Rows(params string[] rows)
	{
		File.WriteAllLines(Path.Combine(data, "leaderboards.tsv"), rows);
	}

	protected static void Save(User user)
	{
		User.user = user;
		SaveLoad.Save();
	}

	protected int Count(string text)
	{
		return log.ToString().Split(text).Length - 1;
	}

	public void Dispose()
	{
		Directory.Delete(data, true);
		Assert.DoesNotContain("Exception", log.ToString());
	}
}

// Starts the game as the host does (its scenes, its Shell) and drives it through the host's commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
	public readonly Shell shell;

	Play((string key, int value)[] saved)
	{
		Engine.Reset();
		SoundManager.instance = null;
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		UnityEngine.Random.InitState(7);
		shell = new Shell();
	}

	/// <summary>The menu at launch, as the player first sees it.</summary>
	public static Play Launch(params (string, int)[] saved) => new Play(saved);

	/// <summary>The menu once its main buttons show.</summary>
	public static Play Menu(params (string, int)[] saved)
	{
		Play play = Launch(saved);
		play.Wait(3.1f);
		return play;
	}

	/// <summary>A run on the road, its first frame run; the spawners are off until a test turns them on.</summary>
	public static Play Drive(params (string, int)[] saved)
	{
		Play play = new Play(saved);
		SceneManager.LoadScene(Scenes.Game);
		Engine.Frame(0f);
		GameObject.Find("CarSpawner").SetActive(false);
		GameObject.Find("ObstacleSpawner").SetActive(false);
		play.Wait(Shell.FrameLength);
		return play;
	}

	/// <summary>A run on the road with its intro over.</summary>
	public static Play Road(params (string, int)[] saved)
	{
		Play play = Drive(saved);
		play.Wait(3.1f);
		return play;
	}

	public static CarController Car => CarController.instance;
	public static UIManager UI => UIManager.instance;

	public void Wait(float seconds) => shell.Run(FormattableString.Invariant($"wait {seconds}"));
	public string Run(string line) => shell.Run(line);
	public string Click(string name) => shell.Run("click " + name);

	public static bool Shown(string name) => GameObject.Find(name) != null;
	public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	public static T Find<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	public static GameObject[] Named(string prefix) => Engine.Objects.Where(o => o.name.StartsWith(prefix)).ToArray();

	public static GameObject Shooter => Find<CarSpawner>().cars.First(c => c.GetComponent<EnemyCarMove>().canShoot);

	/// <summary>A traffic car, obstacle or rocket from the scene's own prefabs, by tag.</summary>
	public static GameObject Prefab(string tag) => Find<CarSpawner>().cars.Concat(Find<ObstacleSpawner>().obstacles)
		.Append(Shooter.GetComponent<EnemyCarMove>().bullet).First(p => p.tag == tag);

	/// <summary>Places a prefab as its spawner would, driving down, by default where it touches the car.</summary>
	public static GameObject Place(string tag, float above = 1f, float right = 0f) => Place(Prefab(tag), above, right);

	public static GameObject Place(GameObject prefab, float above = 1f, float right = 0f)
	{
		Vector3 at = Car.transform.position + new Vector3(right, above, 0f);
		return UnityEngine.Object.Instantiate(prefab, at, Quaternion.Euler(0f, 0f, 180f));
	}

	public static bool Gone(GameObject o) => !Engine.Objects.Contains(o);
}

using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads scene N (default 3, level 1), then reads one command a line and prints the
/// scene's status after each. Commands: wait S, click NAME, key NAME, axis H V, load N, score N, show NAME.
/// </summary>
public static class Program
{
	const float frame = 1f / 30;

	public static void Main(string[] args)
	{
		Host.sceneBuilder = Scenes.Build;
		Host.Load(args.Length > 0 ? int.Parse(args[0]) : 3);
		Console.WriteLine(Status());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			try
			{
				if(Run(line))
				{
					Console.WriteLine(Status());
				}
			}
			catch(Exception e)
			{
				Console.Error.WriteLine("cannot do: " + line + " (" + e.Message + ")");
			}
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// The latest object of that name in the scene, inactive ones too.
	public static GameObject Find(string name) => Host.objects.LastOrDefault(g => g.name == name);

	/// <summary>
	/// Carries out one command; false where it is unknown or names no object.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject named = words.Length > 1 ? Find(words[1]) : null;
		switch(words.FirstOrDefault())
		{
		case "wait":
			for(int i = (int)Math.Round(Number(words[1]) / frame); i > 0; i--)
			{
				Host.Frame(frame);
			}
			return true;
		case "click" when named != null:
			Vector3 offset = named.transform.position - Camera.main.transform.position;
			Input.mousePosition = new Vector3(offset.x, offset.y, 0);
			Input.mouseDown = true;
			Host.Frame(frame);
			return true;
		case "key":
			Input.key = words[1];
			Host.Frame(frame);
			return true;
		case "axis":
			Input.horizontal = Number(words[1]);
			Input.vertical = Number(words[2]);
			return true;
		case "load":
			Host.Load(int.Parse(words[1]));
			return true;
		case "score":
			GameObject.FindWithTag("Player").GetComponent<BulletHit>().ScoreIncrease(int.Parse(words[1]));
			Host.Frame(frame);
			return true;
		case "show":
			Console.WriteLine(named == null ? words[1] + ": gone" : named.name + ": " + (named.activeInHierarchy ? "active" : "inactive") + " at " + named.transform.position + " turned " + named.transform.rotation);
			return true;
		default:
			Console.Error.WriteLine("unknown command or object: " + line);
			return false;
		}
	}

	/// <summary>
	/// One line: scene, time scale and volume, label, health, what shows on the canvas, prefs, enemies.
	/// </summary>
	public static string Status()
	{
		GameObject player = GameObject.FindWithTag("Player");
		string label = Host.objects.Select(g => g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text).FirstOrDefault(t => t != null);
		string shown = string.Join(" ", Host.objects.Where(g => g.activeInHierarchy && g.transform.parent?.name == "Canvas").Select(g => g.name));
		return "scene " + Application.loadedLevel + " | time " + Time.timeScale + " volume " + AudioListener.volume
			+ " | " + label + " | health " + (player ? player.GetComponent<PlayerHealthScript>().health.ToString() : "-")
			+ " | shown: " + shown + " | LevelOpen " + PlayerPrefs.GetInt("LevelOpen") + " Score " + PlayerPrefs.GetInt("Score")
			+ " Gun1 " + PlayerPrefs.GetInt("Gun1") + " | enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length;
	}
}

// Plays Unity's part for the game's scripts: builds the scene, passes each typed line on as a
// button's click would, lets game time pass and prints what a player would see. It also stands
// in for the game's server, which gives CommonData with a discount.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static readonly List<GameObject> objects = new List<GameObject>();
	public static readonly Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();

	static void Main()
	{
		BuildScene();
		Time.Advance(5);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string[] target = words.Length > 0 ? words[0].Split('.') : new string[0];
			MonoBehaviour script = null;
			MethodInfo method = target.Length == 2 && scripts.TryGetValue(target[0], out script)
				? script.GetType().GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
			int number = 0;
			if (method == null || method.GetParameters().Length != words.Length - 1 || (words.Length > 1 && !int.TryParse(words[1], out number)))
			{
				Console.WriteLine("no such script or method: " + line);
				continue;
			}
			try
			{
				method.Invoke(script, words.Length > 1 ? new object[] { number } : null);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs what a script throws and plays on.
				Console.WriteLine("exception: " + e.InnerException.Message);
			}
			Time.Advance(5);
			Show();
		}
	}

	// Every GameObject and Text field of a script gets its own object; popups and pages start
	// hidden.
	public static void BuildScene()
	{
		objects.Clear();
		scripts.Clear();
		PluginManager plugin = Add<PluginManager>();
		plugin.productPrices = new string[14];
		plugin.productPrices[9] = "$9.99";
		plugin.productPrices[11] = "$4.99";
		plugin.productPrices[12] = "$1.99";
		plugin.productPrices[13] = "$2.99";
		plugin.specialRewardCoins = 500;
		Add<GameDataHandler>();
		Add<ServerDataHandler>().CommonData = new CommonData { Discount = { isAvailable = true } };
		Add<LevelCompletePage>();
		Add<LevelCleared>();
		Add<MultiplayerModePopup>();
		VehicleUpgradeManager picker = Add<VehicleUpgradeManager>();
		picker.allVehicles = Enumerable.Range(1, 10).Select(i => Make("Vehicle" + i)).ToArray();
		picker.carCosts = Enumerable.Range(0, 10).Select(i => i * 250).ToArray();
		picker.shopPage.AddComponent<Tween_Packs>();
	}

	static T Add<T>() where T : MonoBehaviour, new()
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		scripts[typeof(T).Name] = script;
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject o = Make(field.Name);
				o.SetActive(!field.Name.EndsWith("Page") && !field.Name.ToLower().EndsWith("popup"));
				field.SetValue(script, o);
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(script, Make(field.Name).AddComponent<Text>());
			}
		}
		return script;
	}

	static GameObject Make(string name)
	{
		GameObject o = new GameObject(name);
		objects.Add(o);
		return o;
	}

	static void Show()
	{
		Console.WriteLine("shown: " + string.Join(", ", objects.Where(o => o.activeSelf && o.transform.localScale.x > 0)
			.Select(o => o.GetComponent<Text>() ? o.name + "=" + o.GetComponent<Text>().text : o.name)));
		Console.WriteLine("scene: " + SceneManager.loadedScene + ", coins: " + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable)
			+ ", unlocked: " + PlayerPrefs.GetString(MyGamePrefs.Unlocked_Vehicles));
	}
}

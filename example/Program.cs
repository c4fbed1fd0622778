// The example host: plays Unity's part for the game's scripts. It loads a scene, builds its
// objects (Scenes), runs frames through UnityEngine.Player and reads commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static bool loaded;

	static void Main(string[] args)
	{
		Application.platform = RuntimePlatform.Android;
		Player.SceneLoaded = name =>
		{
			loaded = true;
			Console.WriteLine("level: " + name + (Scenes.Build(name) ? "" : " (no scene in this example)"));
		};
		new GameObject("UnityAds").AddComponent<UnityAdsSample>();
		Application.LoadLevel(args.Length > 0 ? args[0] : "EnvironmentSelection");
		Player.Frame();
		// The empty first line runs no command, but it lets a level loaded by the first frame get
		// its own frame. A null line ends the input.
		for (string line = ""; line != null; line = Console.ReadLine())
		{
			try
			{
				// A blank line becomes an empty array and does nothing.
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				// A new level runs its first frame at once, so its scripts have started before the next command.
				while (loaded)
				{
					loaded = false;
					Player.Frame();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static void Run(string[] w)
	{
		// Object names may hold spaces, e.g. "train to station".
		string rest = string.Join(" ", w.Skip(1));
		switch (w.FirstOrDefault())
		{
			case null:
				return;
			case "frames":
				for (int i = int.Parse(w[1]); i > 0; i--)
					Player.Frame();
				return;
			case "click":
				Player.Click(Find(rest).transform.position);
				return;
			case "key":
				Player.Key(Enum.Parse<KeyCode>(w[1]));
				return;
			case "set":
				// Member and value are the last two words, and the name is everything between: in
				// "set Main Camera enabled false" the name is words 1 and 2.
				Set(Find(string.Join(" ", w.Skip(1).Take(w.Length - 3))), w[w.Length - 2], w[w.Length - 1]);
				return;
			case "pref":
				PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
				return;
			case "prefs":
				Console.WriteLine(string.Join(" ", Player.Prefs.Select(p => p.Key + "=" + p.Value)));
				return;
			case "load":
				Application.LoadLevel(w[1]);
				Player.Frame();
				return;
			case "render":
				Find(rest).camera.Render();
				return;
			case "show":
				Show(Find(rest));
				return;
		}
		Console.WriteLine("unknown command: " + string.Join(" ", w));
	}

	static GameObject Find(string name) => Player.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

	// Stands for the inspector and for the scene's own buttons.
	static void Set(GameObject obj, string member, string value)
	{
		if (member == "active")
		{
			obj.SetActive(bool.Parse(value));
			return;
		}
		// The first component with a public field or property of that name gets the value, and a
		// field wins over a property.
		foreach (Component c in Player.Components(obj))
		{
			FieldInfo f = c.GetType().GetField(member);
			PropertyInfo p = c.GetType().GetProperty(member);
			Type type = f?.FieldType ?? p?.PropertyType;
			if (type == null)
				continue;
			// Invariant culture reads "0.5" the same in any locale. Targets that are not
			// IConvertible throw, and Main prints the error.
			object v = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			if (f != null)
				f.SetValue(c, v);
			else
				p.SetValue(c, v);
			return;
		}
		throw new ArgumentException(obj.name + " has no " + member);
	}

	static void Show(GameObject obj)
	{
		Transform t = obj.transform;
		string line = obj.name + ": " + (obj.activeInHierarchy ? "active" : "inactive") + " position " + Text(t.position) + " euler " + Text(t.eulerAngles) + " scale " + Text(t.localScale);
		foreach (Component c in Player.Components(obj).Where(c => !(c is Transform)))
		{
			line += " | " + c.GetType().Name;
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Indexers, and members declared on Component or UnityEngine.Object, are left out.
				object v = m is FieldInfo f && Simple(f.FieldType) ? f.GetValue(c)
					: m is PropertyInfo p && Simple(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) ? p.GetValue(c)
					: null;
				if (v != null)
					line += " " + m.Name + "=" + Text(v);
			}
			if (c is Renderer r && r.sharedMaterials.Length > 0)
				line += " queues=" + string.Join(",", r.sharedMaterials.Select(mat => mat.renderQueue));
		}
		Console.WriteLine(line);
	}

	static bool Simple(Type type) => type.IsPrimitive || type == typeof(string) || type.IsArray && Simple(type.GetElementType());

	static string Text(object v) => v is Vector3 p ? "(" + Text(p.x) + ", " + Text(p.y) + ", " + Text(p.z) + ")"
		: v is Array a ? "[" + string.Join(",", a.Cast<object>().Select(Text)) + "]"
		: Convert.ToString(v, CultureInfo.InvariantCulture);
}

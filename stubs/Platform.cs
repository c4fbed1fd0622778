// Stand-in for Unity 4's saved settings, level loading, platform and input (UnityEngine is not
// here), with only the members that the scripts call. Settings are kept in memory; the host
// (Player) sets the platform and the input of each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Player.loadPending = true;
			Player.pendingLevel = name;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode keyDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
	}
}

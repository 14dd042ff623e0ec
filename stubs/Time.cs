// Stand-ins for UnityEngine's Time, Application and Debug; FrameDriver advances the clocks.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static bool isPlaying = true;
		public static string loadedLevelName = "";

		// Records the level as loaded; no scene files are read here.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}

// Stand-in for the engine (UnityEngine): Application (scene loading, OpenURL, Quit, dataPath,
// internetReachability) and UnityEngine.SceneManagement.SceneManager.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		// Loads at the end of the current frame.
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }

		public static void OpenURL(string url) { EngineHost.Out.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			EngineHost.Out.WriteLine("Application.Quit");
			EngineHost.QuitRequested = true;
		}

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
		}

		static NetworkReachability? reachability;

		/// <summary>For tests only: what internetReachability answers; null reads the machine again.</summary>
		public static void SetInternetReachability(NetworkReachability? value) { reachability = value; }

		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachability.HasValue)
					return reachability.Value;
				try
				{
					foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
						if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && ni.OperationalStatus == OperationalStatus.Up)
							return NetworkReachability.ReachableViaLocalAreaNetwork;
				}
				catch (NetworkInformationException) { }
				return NetworkReachability.NotReachable;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the current frame.
		public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
	}
}

// The host's part: the first scene (the ads manager), the logo scene and the two ad prefabs.
using UnityEngine;

public static class StartScenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(Scenes.First, BuildStart);
		EngineHost.RegisterScene("logoscen", BuildLogo);
		EngineHost.RegisterPrefab("Prefabs/PopupAd", BuildPopupAd);
		EngineHost.RegisterPrefab("Prefabs/MenuAd", BuildMenuAd);
	}

	/// <summary>An orthographic camera of size 5 looking along +Z from z = -10 (the menu ad's view).</summary>
	static Camera OrthoCamera(string name, GameObject parent, string tag)
	{
		GameObject go = Build.At(Build.Obj(name, parent, tag), 0, 0, -10);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5;
		return cam;
	}

	/// <summary>A blank placeholder picture that a tap can hit.</summary>
	static GameObject Tappable(string name, GameObject parent, float x, float y, float z, Vector3 size)
	{
		GameObject go = Build.At(Build.Obj(name, parent), x, y, z);
		go.AddComponent<MeshRenderer>();
		Build.Box(go, size, false);
		return go;
	}

	static void BuildStart()
	{
		OrthoCamera("Main Camera", null, "MainCamera");
		GameObject manager = Build.Obj("OBMENOAdsManager");
		manager.AddComponent<OBMENOAdsManager>();
		// The settings holder rides along; its values are static.
		manager.AddComponent<AdIDs>();
		manager.AddComponent<AdSettingsWindow>();
	}

	/// <summary>
	/// The editor's part that the host plays: the ad settings window's save button,
	/// `call OBMENOAdsManager SaveAdDetails`, which writes AdIDs back to EditorDetails.xml.
	/// </summary>
	class AdSettingsWindow : MonoBehaviour
	{
		void SaveAdDetails()
		{
			OBMENOReadXML.SaveAdDetails();
		}
	}

	static void BuildLogo()
	{
		OrthoCamera("Main Camera", null, "MainCamera");
		Build.Obj("Redirect_").AddComponent<Redirect_>();
	}

	// Far off at x = 1000 with its own camera, so its taps hit nothing of the scene. Icons in two
	// rows of three, 3 units square: screen points (280|640|1000, 504) and (280|640|1000, 216).
	static GameObject BuildPopupAd()
	{
		GameObject root = Build.At(Build.Obj("PopupAd"), 1000, 0, 0);
		root.AddComponent<MeshRenderer>();
		OBMENOPopupAd popup = root.AddComponent<OBMENOPopupAd>();
		popup.PopupCamera = OrthoCamera("PopupCamera", root, null);
		Vector3 size = new Vector3(3, 3, 0.1f);
		popup.LeftIcon = Tappable("LeftIcon", root, -5, 2, 0, size);
		popup.MoreGames = Tappable("MoreGames", root, 0, 2, 0, size);
		popup.RightIcon = Tappable("RightIcon", root, 5, 2, 0, size);
		popup.LeftICon1 = Tappable("LeftICon1", root, -5, -2, 0, size);
		popup.MoreGames1 = Tappable("MoreGames1", root, 0, -2, 0, size);
		popup.RightICon1 = Tappable("RightICon1", root, 5, -2, 0, size);
		return root;
	}

	// createObj stretches the image over the main camera's view and moves the close button to
	// x = width / 2 - 1 (7.89 at 16:9): tap the close button at (1208, 648), the image elsewhere.
	static GameObject BuildMenuAd()
	{
		GameObject root = Build.Obj("MenuAd");
		MenuAdButtonHandler handler = root.AddComponent<MenuAdButtonHandler>();
		handler.MenuAd = Tappable("MenuAdImage", root, 0, 0, 0, new Vector3(1, 1, 0.1f));
		handler.CloseButton = Tappable("CloseButton", root, 0, 4, -1, new Vector3(1, 1, 0.1f));
		return root;
	}
}

// Stand-in for the engine's UI (UnityEngine.UI): Text and Image as plain state.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}
}

// Stand-in for two classes of the UI Extensions library: HorizontalScrollSnap (the page it opens
// at) and TextPic (a Text whose links raise onHrefClick). Not the library: what the scripts call.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
	public class HorizontalScrollSnap : MonoBehaviour
	{
		public int StartingScreen;
	}

	public class TextPic : Text
	{
		public class HrefClickEvent : UnityEvent<string> { }
		public HrefClickEvent onHrefClick = new HrefClickEvent ();
	}
}

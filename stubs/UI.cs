// Stand-in for Unity's UI and event types (UnityEngine.UI Text, Image, Button and the layout
// components; UnityEngine.Events UnityAction and UnityEvent). Not Unity: no rendering; each keeps
// what the scripts set, and a Button runs its listeners only while active and interactable.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) { calls.Add (call); }
		public void RemoveListener (UnityAction call) { calls.Remove (call); }
		public void Invoke () { foreach (var c in calls.ToArray ()) c (); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) { calls.Add (call); }
		public void RemoveListener (UnityAction<T0> call) { calls.Remove (call); }
		public void Invoke (T0 arg0) { foreach (var c in calls.ToArray ()) c (arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();

		/// <summary>Host hook: a click, which does nothing on a hidden or non-interactable button.</summary>
		public bool Click ()
		{
			if (!gameObject.activeInHierarchy || !enabled || !interactable) return false;
			onClick.Invoke ();
			return true;
		}
	}

	public class VerticalLayoutGroup : MonoBehaviour { }
	public class ContentSizeFitter : MonoBehaviour { }
	public class ToggleGroup : MonoBehaviour { }
}

// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3, EventHitBuilder). Not the plug-in:
// each hit is logged with its category, action and label, or its screen name.
using UnityEngine;

public class EventHitBuilder
{
	string category, action, label;
	public EventHitBuilder SetEventCategory (string category) { this.category = category; return this; }
	public EventHitBuilder SetEventAction (string action) { this.action = action; return this; }
	public EventHitBuilder SetEventLabel (string label) { this.label = label; return this; }
	public override string ToString () { return category + " / " + action + (label == null ? "" : " / " + label); }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent (EventHitBuilder builder) { Debug.Log ("[Analytics] event " + builder); }
	public void LogScreen (string title) { Debug.Log ("[Analytics] screen " + title); }
}

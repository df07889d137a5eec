// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4, EventHitBuilder): each event is
// logged instead of sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		LogEvent(new EventHitBuilder().SetEventCategory(eventCategory).SetEventAction(eventAction).SetEventLabel(eventLabel).SetEventValue(value));
	}

	public void LogEvent(EventHitBuilder builder)
	{
		Debug.Log("analytics event " + builder);
	}
}

public class EventHitBuilder
{
	string category;
	string action;
	string label;
	long value;
	string metrics;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}

	public EventHitBuilder SetEventLabel(string eventLabel)
	{
		label = eventLabel;
		return this;
	}

	public EventHitBuilder SetEventValue(long eventValue)
	{
		value = eventValue;
		return this;
	}

	public EventHitBuilder SetCustomMetric(int metricIndex, string metricValue)
	{
		metrics += ", metric " + metricIndex + " " + metricValue;
		return this;
	}

	public override string ToString()
	{
		return category + " / " + action + " / " + label + " / " + value + metrics;
	}
}

// Stand-in for the Google Analytics plugin: events are queued by Add and "sent" by Dispatch, which logs each one and clears the queue.
using System.Collections.Generic;
using UnityEngine;

public class GAEvent {
	public string Category;
	public string Action;

	public GAEvent(string category, string action) {
		Category = category;
		Action = action;
	}
}

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	private List<GAEvent> queue = new List<GAEvent>();

	void Awake() {
		instance = this;
	}

	public void Add(GAEvent ev) {
		queue.Add(ev);
	}

	public void Dispatch() {
		foreach (GAEvent ev in queue) {
			Debug.Log("GoogleAnalytics event: " + ev.Category + " / " + ev.Action);
		}
		queue.Clear();
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Re-adds every tag in flagList each frame; ticking refresh clears the filter once, then the list
/// is applied again on the same frame.
/// </summary>
public class LoggerDebug : MonoBehaviour {

	public bool refresh;

	public List<string> flagList = new List<string> ();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (refresh) {
			Logger.CleanFilter ();
			refresh = false;
		}
		foreach (var item in flagList) {
			Logger.AddTag (item);
		}
	}
}

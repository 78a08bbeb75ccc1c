/*
 * When it receives go, starts loading scene index 1 in the background and copies the operation's
 * progress into p each frame. Once loading starts, OnGUI draws a background bar plus a fill bar
 * whose width is scaled by p.
 */
using UnityEngine;
using System.Collections;

public class load : MonoBehaviour {
	public float p;
	public GameObject load1;
	public Texture2D backgroundBar;
	public Texture2D lineBar;
	private bool isload;

	// Use this for initialization
	void Start () {
	}
	 IEnumerator Load() {
		isload=true;
		AsyncOperation async = Application.LoadLevelAsync(1);
		while (!async.isDone) {
			p=async.progress;
			yield return true;
		}
	}

	void go () {
		StartCoroutine(Load());
	}
	void OnGUI() {
		if (isload) {
			GUI.DrawTexture(new Rect(Screen.height*0.05f, Screen.height*0.88f, Screen.height*0.6f, Screen.height*0.1f),backgroundBar,ScaleMode.StretchToFill,true,1);
			GUI.DrawTexture(new Rect(Screen.height*0.05f, Screen.height*0.88f, Screen.height*0.6f*p, Screen.height*0.1f),lineBar,ScaleMode.StretchToFill,true,1);
		}
	}
}

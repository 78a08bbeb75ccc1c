/*
 * Runs a pause window for as long as its object exists. Start freezes time, turns off joystick
 * control and marks the Player's destructor as paused; OnGUI then draws the window and three
 * buttons. Resume, by button or Escape, undoes those steps, also unpauses the Respawn destructor,
 * and destroys this object.
 */
using UnityEngine;

public class pausemenu : MonoBehaviour {

	//Почти тоже самое, что и в destructor, только тут реализовано позже.
	public Texture2D play;
	public Texture2D menu;
	public Texture2D restart;
	public Texture2D fon;
	public GUIStyle style;
	
	//Параметры для размеров.
	Rect menuButton;
	Rect restartButton;
	Rect playButton;
	Rect window;

	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = false;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = true;
		// Sizes come from screen height; at 1080 pixels the window is 648 by 324, starts 378 down,
		// and is centred horizontally.
		window = new Rect (Screen.width/2 - Screen.height * 0.3f, Screen.height * 0.35f, Screen.height * 0.6f, Screen.height * 0.3f);
		menuButton = new Rect (Screen.width/2 - Screen.height * 0.25f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
		restartButton = new Rect (Screen.width/2 - Screen.height * 0.06f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
		playButton = new Rect (Screen.width/2 + Screen.height * 0.13f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Выводит кнопки,
	void OnGUI () {
		GUI.DrawTexture (window, fon);
		if (GUI.Button(playButton, play, style) || Input.GetKeyDown(KeyCode.Escape)) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = true;
			GameObject.FindGameObjectWithTag ("Respawn").GetComponent<destructor>().paused = false; //Разрешает стрелять.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = false;
			Time.timeScale = 1;
			Destroy(gameObject);
        }
        
		if (GUI.Button(restartButton, restart, style)) {
			// Time scale is global and survives a scene load, so it is reset first.
			Time.timeScale = 1;
			Application.LoadLevel(1);
			
		}
		if (GUI.Button(menuButton, menu, style)) {
			Time.timeScale = 1;
			Application.LoadLevel(0);
			
		}
	}
}

using UnityEngine;

public class pausemenu : MonoBehaviour {

	//Почти тоже самое, что и в destructor, только тут реализовано позже.
	public Texture2D play;
	public Texture2D menu;
	public Texture2D restart;
	public Texture2D fon;
	public GUIStyle style;
	
	//Параметры для размеров.
	Rect q1;
	Rect q2;
	Rect q3;
	Rect q4;

	// Use this for initialization
	void Start () {
		// Pauses as soon as the menu is created; Start runs even while timeScale is 0.
		Time.timeScale = 0;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = false;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = true;
		// Same layout as in destructor, so both pause menus look alike.
		q4 = new Rect (Screen.width/2 - Screen.height * 0.3f, Screen.height * 0.35f, Screen.height * 0.6f, Screen.height * 0.3f);
		q1 = new Rect (Screen.width/2 - Screen.height * 0.25f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
		q2 = new Rect (Screen.width/2 - Screen.height * 0.06f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
		q3 = new Rect (Screen.width/2 + Screen.height * 0.13f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Выводит кнопки,
	void OnGUI () {
		GUI.DrawTexture (q4, fon);
		// Escape resumes the game here; a Respawn-tagged object with a destructor and a
		// Player-tagged object with joystick and destructor must exist.
		if (GUI.Button(q3, play, style) || Input.GetKeyDown(KeyCode.Escape)) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = true;
			GameObject.FindGameObjectWithTag ("Respawn").GetComponent<destructor>().paused = false; //Разрешает стрелять.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = false;
			Time.timeScale = 1;
			// The menu removes itself on resume; the pause button creates it again.
			Destroy(gameObject);
        }
        
		if (GUI.Button(q2, restart, style)) {
			// timeScale is reset before loading a level so the new scene is not frozen.
			Time.timeScale = 1;
			Application.LoadLevel(1);
			
		}
		if (GUI.Button(q1, menu, style)) {
			Time.timeScale = 1;
			Application.LoadLevel(0);
			
		}
	}
}

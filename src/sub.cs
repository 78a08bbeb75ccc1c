/*
 * Moves the player left at a steady speed and each frame sends the distance travelled, the rounded
 * negative x, to score as score1. Escape freezes time and swaps the score and pause objects for
 * pausemenu. hit ends the run: it spawns destr moving at the old speed and sends the final
 * distance to score2. It also increments played, sends stop to every plant, resets timeScale, and
 * destroys the pause objects and itself.
 */
using UnityEngine;

public class sub : MonoBehaviour {
	private float vel;
	public float impuse=6;
	public int q;
	public float ampl=2;
	public float angle=30;
	public GameObject[] ch = new GameObject[9];
	public float speed = 2;
	public GameObject fon;
	public GameObject[] plant = new GameObject[9];
	public GameObject score;
	public GameObject kol;
	public GameObject vote;
	public GameObject reboot;
	public GameObject destr;
	public GameObject destr2;
	public GameObject score2;
	public int i = 1;
	public GameObject pausemenu;
	public GameObject pause;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)&&(Time.timeScale!=0)) {
			Time.timeScale=0;
			score.SetActiveRecursively(false);
			pause.SetActiveRecursively(false);
			pausemenu.SetActiveRecursively(true);
		}
		score.SendMessage("score1",(int)Mathf.Round(-transform.position.x),SendMessageOptions.DontRequireReceiver);
	}
	void FixedUpdate () {
		transform.position+=Vector3.left*speed*Time.deltaTime;
	}
	void hit (int why) {
		reboot.SetActiveRecursively(true);
		if (destr!=null) {
		(Instantiate(destr, this.transform.position, this.transform.rotation) as GameObject).rigidbody.velocity = new Vector3(-speed,0,0);
		}
		Destroy(score);
		Destroy(pause);
		score2.SendMessage("doit",(int)Mathf.Round(-transform.position.x));
		// With destr cleared, a repeat hit before destruction spawns nothing.
		destr=null;
		PlayerPrefs.SetInt("played",PlayerPrefs.GetInt("played")+1);
		for (int w=0;w<plant.Length;w++)
		{
			plant[w].SendMessage("stop",1);
		}
		Time.timeScale=1;
		Destroy(pausemenu);
		Destroy(this.gameObject);
	}
}

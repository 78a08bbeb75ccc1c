/*
 * Runs a start countdown with time frozen. It sets timeScale to 0, waits half a second, then shows
 * q2, q3 and q4 for one second each. Finally it activates the Finish and qwer tagged objects and
 * restores timeScale to 1.
 */
using UnityEngine;
using System.Collections;

public class timer : MonoBehaviour {
	public GameObject q2;
	public GameObject q3;
	public GameObject q4;
	public GameObject q5;
	public GameObject q6;
	// Use this for initialization
	void Start () {
		StartCoroutine(Countdown());
		q5=GameObject.FindWithTag("Finish");
		q6=GameObject.FindWithTag("qwer");
	}
	// Update is called once per frame
	void Update () {
	}
	IEnumerator Countdown() {
		Time.timeScale=0;
		// Waits on realtimeSinceStartup because scaled time does not advance while timeScale is 0.
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		q2.active=true;
		pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		q2.active=false;
		q3.active=true;
		pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		q3.active=false;
		q4.active=true;
		pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		q4.active=false;
		q5.SetActiveRecursively(true);
		if (q6!=null) {
			q6.SetActiveRecursively(true);
		}
		Time.timeScale=1;
	}
}

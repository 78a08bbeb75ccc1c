using UnityEngine;
using System.Collections;

public class blink : MonoBehaviour {
	public GameObject flash;  //То, что будет мигать.
	public bool shoot = true;  //Это указывает мигания.
	// Use this for initialization
	void Start () {
		StartCoroutine (repeat (0.1f)); //Запуск мигания.
	}

	//Само мигание.
	IEnumerator repeat (float num) {
		yield return new WaitForSeconds (num);
		if (shoot == true) {  //Включает присутствие объекта.
			// While shoot is set, the flash toggles on and off every 0.1 seconds.
			flash.active = !flash.active;
		} else {
			flash.active = false;  //Выключает его.
		}
		StartCoroutine (repeat (0.1f));
	}
				
	// Update is called once per frame
	void Update () {

	}
}

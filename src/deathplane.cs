//Скрипт для убийства вывалившихсо врагов.
using UnityEngine;

public class deathplane : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	//Применяет урон к объекту.
	void OnTriggerEnter (Collider other) {
		// 1000 is far above the default health of 100, so any object with a destructor falls below
		// zero on entry.
		other.gameObject.SendMessage("ApplyDamage", 1000, SendMessageOptions.DontRequireReceiver);	
	}
}

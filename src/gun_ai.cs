//Скрипт для врагов, для применения урона с помощью Raycast.
using UnityEngine;

public class gun_ai : MonoBehaviour {

	public GameObject player;  //Игрок.
	public GameObject p;  //Этот будет обьект, куда будет попадать луч.

	public LayerMask q;  //layers, чтобы луч не летел сквозь объекты.

	public float damage = 20;  //Уточонат урона.
	public float dist;  //Растояние между игроком и Raycast.
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (player != null) {  //Если игрок есть.
			transform.LookAt (player.transform);  //Враг следит за игроком.

			RaycastHit hit;  
			Vector3 forward = transform.TransformDirection (Vector3.forward); //Задейсвует луч в одну сторону.
			// The ray reaches at most 100 units and only hits layers in q.
			if (Physics.Raycast (transform.position, forward, out hit, 100, q)) { //Перем. точка, в которую попал луч.
					
					p = hit.collider.gameObject;  //Обьект, куды попал луч оказывается в переменной p.

					// Distance is measured on the horizontal plane only; height is ignored.
					dist = Vector2.Distance (new Vector2 (hit.point.x, hit.point.z), new Vector2 (transform.position.x, transform.position.z)); //Высчитывает растояние.

					// Below 1 unit the full damage is dealt, which also avoids dividing by a very
					// small distance.
					if (dist < 1) {
							hit.collider.gameObject.SendMessage ("ApplyDamage", damage * Time.deltaTime, SendMessageOptions.DontRequireReceiver); //Применяет полный урон.
					} else {
							// Damage per second falls off as 1 / distance: with damage 20 at 10
							// units, 2 per second.
							hit.collider.gameObject.SendMessage ("ApplyDamage", damage / dist * Time.deltaTime, SendMessageOptions.DontRequireReceiver); //Применяет кол-во урона в зависимоти от растояния.
					}
			}
		}
	}
}

/*
 * Each frame copies the shooting flag onto bah's blink component. While shooting, it plays the
 * audio at 0.4, spins the object 360 degrees per second about y, and casts a ray from cam along
 * its forward axis, up to 100 units, against layers q.
 */
using UnityEngine;

public class gun : MonoBehaviour {
    public GameObject sparkles;
	public float damage=2f;
    public bool shooting = true;
	public GameObject bah;
    public Transform cam;
    public LayerMask q;
	public AudioSource pax;
    
    // Use this for initialization
    void Start () {
		shooting=true;
	}
    
    // Update is called once per frame
    void Update () {
		bah.GetComponent<blink>().shoot=shooting;
		pax.volume=0;
        if (shooting) {
			pax.volume=0.4f;
			transform.Rotate(0, 360 * Time.deltaTime, 0);
            Vector3 fwd = cam.TransformDirection(Vector3.forward);
            RaycastHit hit;
            if (Physics.Raycast(cam.position, fwd,out hit,100,q))
            {
                sparkles.transform.position = hit.point;
                sparkles.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                // Multiplying by Time.deltaTime makes damage a per-second rate. Colliders without
                // ApplyDamage raise no error.
                hit.collider.SendMessage("ApplyDamage", damage*Time.deltaTime,SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

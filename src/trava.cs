/*
 * Scrolls the object along x at speed plus dob. Once it passes -prop-1-e it wraps to prop+1+e,
 * keeping the y and z read in Start. stop sets speed to zero.
 */
using UnityEngine;

public class trava : MonoBehaviour {
	public float prop;
    public float q = -6f;
    public float w = 8f;
    public float speed = 6f;
    public float e;
	public float dob;
	
	// Use this for initialization
	void Start () {
		prop = 5*(float)Screen.width / Screen.height;
		q=transform.localPosition.y;
		w=transform.localPosition.z;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right*(dob+speed)*Time.deltaTime);
		if (transform.localPosition.x<(-prop-1-e))
		{
			transform.localPosition=new Vector3(prop+1+e,q,w);
		}
	}
	void stop (int y) {
		speed=0;
	}
}

/*
 * Animates a paged menu container in response to move and back from menucamera. The container
 * itself follows the drag, while pan holds the page shift as a local x of -offset. Each animation
 * lasts about one second, then snaps the container to zero and sets the camera's state to 2 and x1
 * to -10.
 */
using UnityEngine;

public class menuslider : MonoBehaviour {
	public GameObject cam;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject pan;
	private bool slide;
	private bool backer;
	public int count=4;
	public int left=1;
	public float shag;
	public float dist;
	public float end;
	public int kol;
	public float offset;

	// Use this for initialization
	void Start () {
		// shag is the page width, taken from the x gap between two sample items.
		shag = Mathf.Abs(obj1.transform.position.x-obj2.transform.position.x);
	}

	// Update is called once per frame
	void Update () {
		if (!Application.isEditor) {
			if (Input.touchCount==0) {
				// On a device, once every touch is released, a displaced container returns unless
				// an animation is running.
				if (transform.position.x!=0 && !slide && !backer) back();
			}
		}
		if (slide) {
			transform.Translate(Vector3.right*dist*Time.deltaTime*left);
			if (left<0){
			if (offset+transform.position.x+pan.transform.localPosition.x<0){
				cam.GetComponent<menucamera>().state=2;
				cam.GetComponent<menucamera>().x1=-10;
				slide=false;
				this.transform.position = Vector3.left*offset;
				pan.transform.localPosition=Vector3.right*transform.position.x;
				transform.position=Vector3.zero;
				}
			}
			else {
				if (transform.position.x+offset+pan.transform.localPosition.x>0){
					cam.GetComponent<menucamera>().state=2;
					cam.GetComponent<menucamera>().x1=-10;
					slide=false;
					this.transform.position = Vector3.left*offset;
					pan.transform.localPosition=Vector3.right*transform.position.x;
					transform.position=Vector3.zero;
				}
			}
		}
		if (backer) {
			transform.Translate(Vector3.left*dist*Time.deltaTime*left);
			if (left*transform.position.x<0) {
				cam.GetComponent<menucamera>().state=2;
				cam.GetComponent<menucamera>().x1=-10;
				backer=false;
				transform.position=Vector3.zero;
			}
		}
	}
	void move (int dir) {
		// A drag past the first page or beyond the last one returns instead of paging.
		if ((transform.position.x>offset)||(-transform.position.x-pan.transform.localPosition.x>shag*(count-1))) back();
		else {
			// Counts the pages dragged over. With shag 4 and x -5 this gives (5-1)/4+1 = 2, so
			// offset moves two pages in dir, clamped to the range 0 to shag*(count-1).
			kol = (int)(Mathf.Round((Mathf.Abs(transform.position.x)-(Mathf.Abs(transform.position.x)%shag))/shag+1));
			if (kol==0) kol=1;
			offset+=shag*kol*dir;
			if (offset>shag*(count-1)) offset=shag*(count-1);
			if (offset<0) offset=0;
			if (Mathf.Abs(transform.position.x)>0.1f) {
				slide=true;
				cam.GetComponent<menucamera>().state=0;
				// dist is the distance to travel. Moving dist*deltaTime per frame covers it in
				// about one second.
				dist = Mathf.Abs(offset+transform.position.x);
				if (transform.position.x<0) left=-1;
				else left=1;
			}
			else {
				pan.transform.localPosition=Vector3.left*offset;
				transform.position=Vector3.zero;
			}
		}
	}

	void back () {
		if (Mathf.Abs(transform.position.x)>0.1f) {
			if (transform.position.x<0) {
			cam.GetComponent<menucamera>().state=0;
			backer=true;
			left=-1;
			dist = -transform.position.x;
			}
			else {
				cam.GetComponent<menucamera>().state=0;
				backer=true;
				left=1;
				dist = transform.position.x;
			}
		}
		else {
			transform.position=Vector3.zero;
		}
	}
}

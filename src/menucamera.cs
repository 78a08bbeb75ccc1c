/*
 * Turns touch or mouse input into button and swipe messages for menu objects, and places some
 * objects by the screen's aspect ratio. Update reduces input to held, down and up flags, plus x1
 * (the press position) and x2 (the current position). It then raycasts from this camera and sends
 * hit on press, click on a release over the same object, and gone when a press is abandoned. state
 * 0 ignores input and state 1 treats colliders as plain buttons. Any other state also drags
 * container and sends it move or back; menuslider sets state and resets x1 to -10.
 */
using UnityEngine;

public class menucamera : MonoBehaviour {
	public float prop;
	public GameObject q;
	public GameObject w;
	public GameObject e;
	public GameObject f;
	public GameObject t;
	public float width1;
	public float width2;
	public float x1;
	public float x2;
	public GameObject container;
	private GameObject pressed;
	public int state = 1;


	// Use this for initialization
	void Start () {
		// Positions scale with aspect ratio. At 16:9 prop is about 1.78, so q lands at x =
		// -8.89+2, about -6.89.
		prop = (float)Screen.width / Screen.height;
		if (q!=null) {
			q.transform.position = new Vector3(-prop*5+2, -4, -5);
		}
		if (w!=null)
		{
			w.transform.position = new Vector3(-prop*5+2, -0.5f, -5);
		}
		if (f!=null) {
			f.transform.localPosition = new Vector3(prop*5-0.4f, 3.4f, 0);
		}
		if (t!=null) {
			t.transform.localPosition = new Vector3(prop*5-0.4f, 3.4f, 4);
		}
		// width2 is the swipe threshold, a tenth of the screen width in pixels. width1 is the
		// world distance a full-width drag moves container.
		width2 = Screen.width/10f;
		width1 = prop*10f;
		// From 0 the count climbs to 6 over six starts, so every seventh start resets it and
		// activates e unless voted is 1.
		if (PlayerPrefs.GetInt("count")>5)
		{
			PlayerPrefs.SetInt("count",0);
			if (PlayerPrefs.GetInt("voted")!=1)
			{
				e.SetActiveRecursively(true);
			}
		}
		else
		{
			PlayerPrefs.SetInt("count",PlayerPrefs.GetInt("count")+1);
		}
	}
	void OnGUI() {
	}
	// Update is called once per frame
	void Update () {
		// held is true while the pointer is down or has just been released; down and up are true
		// only on the frame of press and release.
		bool held=false;
		bool up=false;
		bool down=false;
		if (state!=0) {
			if (!Application.isEditor) {
				if (Input.touchCount>0) {
					held=true;
					Touch touch = Input.GetTouch(0);
					x2=touch.position.x;
					if (touch.phase==TouchPhase.Began) {
						down=true;
						x1=touch.position.x;
					}
					if (touch.phase==TouchPhase.Ended) {
						up=true;
					}
					if (touch.phase==TouchPhase.Canceled) {
						if (pressed!=null) {
							pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
							pressed=null;
						}
					}
				}
			}
			else {
				if (Input.GetMouseButton(0)) {
					x2=Input.mousePosition.x;
					held=true;
					// A right-button press while the left button is held cancels the pending
					// press.
					if (Input.GetMouseButtonDown(1))
					{
						if (pressed!=null) {
							pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
							pressed=null;
						}
					}
				}
				if (Input.GetMouseButtonDown(0)) {
					down=true;
					x1=Input.mousePosition.x;
				}
				if (Input.GetMouseButtonUp(0)) {
					up=true;
					// Setting held on release lets the release frame reach the hit test below.
					held=true;
				}
			}
			if (held) {
				if (state==1)
				{
					Ray ray = camera.ScreenPointToRay(Input.mousePosition);
					RaycastHit collided;
					if (Physics.Raycast(ray,out collided,100))
					{
						if (down)
						{
							pressed=collided.collider.gameObject;
							collided.collider.gameObject.SendMessage("hit",state,SendMessageOptions.DontRequireReceiver);
						}
						// Moving onto another collider, or off all colliders, sends gone and drops
						// the press, so the later release clicks nothing.
						if (pressed==collided.collider.gameObject)
						{
							if (up)
							{
								collided.collider.gameObject.SendMessage("click",state,SendMessageOptions.DontRequireReceiver);
								pressed=null;
							}
						}
						else
						{
							if (pressed!=null)
							{
								pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
								pressed=null;
							}
						}
					}
					else
					{
						if (pressed!=null)
						{
							pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
							pressed=null;
						}
						if (down)
						{
							pressed=null;
						}
					}
				}
				else
					if (x1>0){
						// The container follows the pointer. On a 1920-pixel-wide 16:9 screen, a
						// 480-pixel drag gives 480/1920*17.78, about 4.44 units.
						container.transform.position=new Vector3((x2-x1)/Screen.width*width1, 0, 0);
						Ray ray = camera.ScreenPointToRay(Input.mousePosition);
						RaycastHit collided;
						if (Physics.Raycast(ray,out collided,100))
						{
							// Moving more than width2 turns the press into a swipe, so the pressed
							// object gets gone.
							if (Mathf.Abs(x1-x2)>width2)
							{
								if (pressed!=null)
								{
									pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
									pressed=null;
								}
							}
							if (down)
							{
								pressed=collided.collider.gameObject;
								collided.collider.gameObject.SendMessage("hit",state,SendMessageOptions.DontRequireReceiver);
							}
							if (pressed==collided.collider.gameObject)
							{
								if (up)
								{
									// A short release clicks and sends back to the container. A
									// long one pages instead: -1 when dragged right, 1 when
									// dragged left.
									if (Mathf.Abs(x1-x2)<width2)
									{
										collided.collider.gameObject.SendMessage("click",state,SendMessageOptions.DontRequireReceiver);
										container.SendMessage("back",-1,SendMessageOptions.DontRequireReceiver);
										pressed=null;
									}
									else
									{
										pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
										if (x2>x1) container.SendMessage("move",-1,SendMessageOptions.DontRequireReceiver);
										else container.SendMessage("move",1,SendMessageOptions.DontRequireReceiver);
										pressed=null;
									}

								}
							}
							else
							{
								if (pressed!=null)
								{
									pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
									pressed=null;
								}
								if (up)
								{
									if (Mathf.Abs(x1-x2)>width2){
										if (x2>x1) container.SendMessage("move",-1,SendMessageOptions.DontRequireReceiver);
										else container.SendMessage("move",1,SendMessageOptions.DontRequireReceiver);
									}
								}
							}
						}
						else
						{
							if (pressed!=null)
							{
								pressed.SendMessage("gone",state,SendMessageOptions.DontRequireReceiver);
								pressed=null;
							}
							if (down)
							{
								pressed=null;
							}
							// A swipe released over no collider still moves a page.
							if (up)
							{
								if (Mathf.Abs(x1-x2)>width2){
									if (x2>x1) container.SendMessage("move",-1,SendMessageOptions.DontRequireReceiver);
									else container.SendMessage("move",1,SendMessageOptions.DontRequireReceiver);
								}
							}
						}
					}
			}
		}
	}
}

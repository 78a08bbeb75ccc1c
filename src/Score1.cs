using UnityEngine;
using System.Collections;

/// <summary>
/// Same digit display as Score, plus a count-up animation and best-score saving.
/// </summary>
public class Score1 : MonoBehaviour {

	public GameObject[] ch = new GameObject[7];
	public int score  = 1234567;
	public string q;
	int target;
	float counted;
	public GameObject scr;  //Связь с настоящим текстом очков.
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		q = score.ToString ();  //Перевод переменной.
		if (q.Length > 7) {  //Если очков слишком много, то на всех цифрах девятки.
			for(int i = 0; i < 7; i++){
				ch[i].renderer.material.SetTextureOffset ("_MainTex", new Vector2(0,-0.666f));
			}
		}else{
			for(int i = 0; i < 7 - q.Length; i++){
				ch[6-i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f,-0.666f));
			}
			for(int i = 0; i < q.Length; i++){
				switch(q[q.Length-1-i]) {  //Меняет текстуру на геометрии.
				case '0':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f,-0.666f));
					break;
				case '1':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0,0));
					break;
				case '2':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f,0));
					break;
				case '3':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f,0));
					break;
				case '4':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.75f,0));
					break;
				case '5':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0,-0.333f));
					break;
				case '6':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f,-0.333f));
					break;
				case '7':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f,-0.333f));
					break;
				case '8':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.75f,-0.333f));
					break;
				case '9':
					ch[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0,-0.666f));
					break;
				default:
					
					break;
				}	
			}
		}
	}

	//соединение с второй геометрией.
	void doit(int sc){
		target = sc;
		// Repeated calls start extra coroutines, and each adds another step every 0.02 seconds.
		StartCoroutine(CountUp());
	}

	//Анимация очков на второй геометрии.
	IEnumerator CountUp() {
		// Adds 1/50 of the target per step, reaching it after about 50 steps, roughly one second.
		counted += target * 1.0f / 50;
		score = (int)Mathf.Round(counted);
		yield return new WaitForSeconds(0.02f);
		
		// With a target of 0 or less, the first step already ends the loop.
		if (score < target) {
			StartCoroutine(CountUp());
		}else {
			saveBest();
			// saveBest runs before score is set to target, so the saved value is the rounded step
			// that reached or passed the target.
			score = target;
		}
	}
	
	//Соединение с основными очками.
	void saveBest(){
		// A missing "score" key reads as 0, so any positive result is saved the first time.
		if (PlayerPrefs.GetInt ("score") < score) {
			PlayerPrefs.SetInt ("score", score);
			scr.SendMessage("repeat");
		}
	}
}

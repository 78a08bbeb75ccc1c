using UnityEngine;

public class Score : MonoBehaviour {

	/// <summary>
	/// Index 0 shows the lowest digit and index 6 the highest.
	/// </summary>
	public GameObject[] ch = new GameObject[7];  //Массив с объектами, матриал которых нужно изменить.
	public int score  = 1234567;  //Количество очков.
	public string q;  //переменная, проходившая по массиву.
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		q = score.ToString ();  //Переводит в строковую переменную.
		// Scores with more than 7 digits show 9 on every tile.
		if (q.Length > 7) { //Если кол-во очков сильно огромно, то будет несколько девяток.
			for(int i = 0; i < 7; i++){
				ch[i].renderer.material.SetTextureOffset ("_MainTex", new Vector2(0,-0.666f));
			}
		}else{
			// Fills unused high digits with zero: a score of 42 shows 0000042.
			for(int i = 0; i < 7 - q.Length; i++){  //Оторбажает нули, если очков мало.
				ch[6-i].renderer.material.SetTextureOffset("_MainTex", new Vector2(0.25f,-0.666f));
			}
			// Reads the string from its end, so the ones digit goes to ch[0].
			for(int i = 0; i < q.Length; i++){  //Смена матриала объектов.
				switch(q[q.Length-1-i]) {
				// The texture is a 4×3 grid of digits; each offset picks one cell, with 0 placed
				// after 9.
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
				// A minus sign lands here, so a negative score leaves that tile unchanged.
				default:
					
					break;
				}	
			}
		}
	}
	
	//место, куда посылается кол-во очков.
	void score1(int sc){
		score = sc;
	}
}

/*
 * Reads the saved score from PlayerPrefs and shows it on seven quads by setting each quad's
 * texture offset to one tile of a digit texture. ch[0] holds the last digit, so digits fill from
 * the right end of the string toward ch[6]. Positions the number does not reach get the same tile
 * as zero. A score longer than seven characters sets every quad to the tile that digit 9 also
 * uses. repeat rereads the score and renders it the same way.
 */
using UnityEngine;

public class highscore : MonoBehaviour {
	public int score;
	public string q;
	public GameObject[] ch = new GameObject[7];
	// Use this for initialization
	void Start () {
		score = PlayerPrefs.GetInt("score");
		q = score.ToString();
		if (q.Length>7)
		{
			for (int k=0; k<7; k++)
			{
				ch[k].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.666f));
			}
		}
		else
		{
			// Pads the unused high positions. For score 42, q has length 2, so j runs from 0 to 4
			// and ch[6] down to ch[2] get the zero tile.
			for (int j=0; j<(7-q.Length); j++)
			{
				ch[6-j].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.666f));
				
			}
			for (int i=0; i<q.Length; i++)
			{
				// Reads the string from its end, so for 42 ch[0] gets '2' and ch[1] gets '4'.
				// Offsets step by a quarter across and a third down between digits.
				switch (q[q.Length-1-i])
				{
				case '0':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.666f));
					break;
				case '1':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
					break;
				case '2':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,0));
					break;
				case '3':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
					break;
				case '4':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.75f,0));
					break;
				case '5':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.333f));
					break;
				case '6':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.333f));
					break;
				case '7':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,-0.333f));
					break;
				case '8':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.75f,-0.333f));
					break;
				case '9':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.666f));
					break;
				}
			}
		}
	}
	void repeat () {
		score = PlayerPrefs.GetInt("score");
		q = score.ToString();
		if (q.Length>7)
		{
			for (int k=0; k<7; k++)
			{
				ch[k].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.666f));
			}
		}
		else
		{
			for (int j=0; j<(7-q.Length); j++)
			{
				ch[6-j].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.666f));
				
			}
			for (int i=0; i<q.Length; i++)
			{
				switch (q[q.Length-1-i])
				{
				case '0':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.666f));
					break;
				case '1':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
					break;
				case '2':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,0));
					break;
				case '3':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
					break;
				case '4':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.75f,0));
					break;
				case '5':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.333f));
					break;
				case '6':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.25f,-0.333f));
					break;
				case '7':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,-0.333f));
					break;
				case '8':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0.75f,-0.333f));
					break;
				case '9':
					ch[i].renderer.material.SetTextureOffset("_MainTex",new Vector2(0,-0.666f));
					break;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}

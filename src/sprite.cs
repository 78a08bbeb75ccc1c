/*
 * Plays a four-frame animation by stepping the texture offset through four half-by-half cells,
 * holding each for kadr seconds. After the last frame it starts Animate again, so the cycle loops.
 */
using UnityEngine;
using System.Collections;

public class sprite : MonoBehaviour {
	public float kadr=0.2f;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Animate());
	}
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator Animate() {
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0.5f));
		yield return new WaitForSeconds(kadr);
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,0.5f));
		yield return new WaitForSeconds(kadr);
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0,0));
		yield return new WaitForSeconds(kadr);
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		yield return new WaitForSeconds(kadr);
		StartCoroutine(Animate());
	}
}

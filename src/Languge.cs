using UnityEngine;

public class Languge : MonoBehaviour {

//Отчечает за смену надписи спелера на определенных языках.
	public Texture2D[] ch = new Texture2D[2];
	public GameObject[] gb = new GameObject[2];
	int i = 1;
	// Use this for initialization
	void Start () {
		switch (Application.systemLanguage) {
		    case SystemLanguage.Arabic: // Арабский
		        i = 0;
		        break;
		    case SystemLanguage.French: // Французский
		        i = 2;
		        break;
		    case SystemLanguage.German: // Немецкий
		        i = 3;
		        break;
		    case SystemLanguage.Indonesian: // Индонезийский
		        i = 4;
		        break;
		    case SystemLanguage.Italian: // Итальянский
		        i = 5;
		        break;
		    case SystemLanguage.Japanese: // Японский
		        i = 6;
		        break;
		    case SystemLanguage.Portuguese: // Португальский
		        i = 7;
		        break;
		    case SystemLanguage.Russian: // Русский
		        i = 8;
		        break;
		    case SystemLanguage.Spanish: // Испанский
		        i = 9;
		        break;
		    case SystemLanguage.Turkish: // Турецкий
		        i = 10;
		        break;
		    case SystemLanguage.Ukrainian: // Украинский
		        i = 11;
		        break;
		    case SystemLanguage.Vietnamese: // Вьетнамский
		        i = 12;
		        break;
		    case SystemLanguage.Chinese: // Китайский
		        i = 13;
		        break;
		    case SystemLanguage.Korean: // Корейский
		        i = 14;
		        break;
		    default:
		        i = 1; // Если язык не совпал ни с одним из вышеперечисленных то остается текстура по умолчанию
		        break;
		}
		// With the default language, the objects keep the texture set in the scene.
		if (i != 1) {  //если текстура по умолчанию то не менять.
			foreach(GameObject gb1 in gb){
				// Every object in gb gets the same language texture.
				gb1.renderer.material.mainTexture = ch[i];	
			}
		}
		// The component's work is done in Start, so its object is removed.
		Destroy (gameObject);
	}
}

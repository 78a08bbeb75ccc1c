using UnityEngine;

public class button : MonoBehaviour {

	float p;
	public Texture2D act;  //Кнопка нажата.
	public Texture2D pass;  //Кнопка не нажата.

	public Texture2D act1;  //Кнопка нажата, но звук off.
	public Texture2D pass1;//Кнопка не нажата, но звук off.

	public GameObject child;  //Обьект, у которого меняеются матриалы.
	public GameObject tag;  //Различные объекты.
	public GameObject tag1;
	public GameObject tag2;
	public GameObject tag0;
	bool isload;
	public int clas = 1;  //Переменная указывает, какое действие будет выполнено.
	public int lvl = 1;  //Переменная указывает какой уровень будет вызван.
	// Use this for initialization
	void Start () {
		if (clas == 4) {  //Ставит на старте нужную текстуру на геометрию.
			if (AudioListener.volume == 0) {
				child.renderer.material.mainTexture = pass1;
			} else {
				child.renderer.material.mainTexture = pass;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

	}


	//Если кнопка нажата.
	void click (int state) {
		if (state != 0) {  //После нажатия объект меняет свою текстуру.
			gone (1);
			switch (clas) { //Разные действия, разных кнопок по разному.
                    case 1:
                        tag1.SetActiveRecursively(true);
				tag2.SendMessage("go");
				tag.SetActiveRecursively(false);
				break;
                    case 2:
                        Application.Quit();
				break;
                    case 3:
                        Application.OpenURL("http://play.google.com/store/apps/developer?id=Room+710+games");
				break; 
			case 4:
				// The listener volume is read as a switch: 0 means sound is off and anything else
				// means on.
				if(AudioListener.volume == 0){  //Меняет звук и ставит текстуру соответствующую звуку.
					child.renderer.material.mainTexture = pass;
					AudioListener.volume = 1;
				}else{
					child.renderer.material.mainTexture = pass1;
					AudioListener.volume = 0;
				}
				break; 
                    case 5:
                        Destroy(tag);
				break; 
			case 6:
				PlayerPrefs.SetInt("voted", 1);  //Для того чтобы перестал выводиться вопрос про оценивание.
				Application.OpenURL("https://play.google.com/store/apps/details?id=evronex.DeadCity3D");
				Destroy (tag);
				break;
			case 7:
				// A missing "played" key reads as 0, and 0 % 20 is 0, so the rating prompt also
				// appears when no games are recorded.
				if(PlayerPrefs.GetInt("played")%20 == 0 && PlayerPrefs.GetInt("voted") != 1){  //Через 20 игр выводит вопрос на оценивание.
					tag.SetActiveRecursively(true);
					// Setting lvl to 0 on both prompt buttons leads them back to the menu instead
					// of a level.
					tag1.GetComponent<button>().lvl = 0;
					tag2.GetComponent<button>().lvl = 0;
					Destroy(tag0);
				}else{  //загружает меню.
					Application.LoadLevel(0);
				}
				break;
			case 8:
				if(PlayerPrefs.GetInt("played")%20 == 0 && PlayerPrefs.GetInt("voted") != 1){  //Через 20 игр выводит вопрос на оценивание.
					tag.SetActiveRecursively(true);
					Destroy(tag0);
				}else{  //загржуает уровень.
					Application.LoadLevel(1);
				}
				break;
				case 9:  //Продолжает игру из паузы.
				// Tag1 is spawned as a prefab at the main camera.
				Instantiate (tag1, Camera.main.transform.position, Quaternion.identity);
				tag.SetActiveRecursively(false);
				break;
				case 10: //Из паузы в меню.
					Time.timeScale = 1;
					Application.LoadLevel(0);
					break;
				case 11:  //кнопка паузы.
					// This button stops time and hides itself; a class 9 or 10 button must then
					// resume play or leave.
					Time.timeScale = 0;
					tag1.SetActiveRecursively(false);
					tag2.SetActiveRecursively(true);
					gameObject.SetActiveRecursively(false);
					break;
                    default:  
				gameObject.renderer.material.color = Color.yellow;  //изменение цвета в зависмости от важности кнопки.
				break;
			}
		}
	}

	//Если кнопка только нажимается.
	void hit (int state) {
		// Shows the pressed texture; the sound button uses the sound-off variant while volume is
		// 0.
		if (state != 0) {
			if (clas == 4) {  //изменение текстуры.
				if (AudioListener.volume == 0) {
					child.renderer.material.mainTexture = act1;
				} else {
					child.renderer.material.mainTexture = act;
				}
			} else {
				child.renderer.material.mainTexture = act;
			}
		}
	}

	//Если нажатия нет.
	void gone (int state) {
		if (state != 0) {
			if (clas == 4) {
				if (AudioListener.volume == 0) {
					child.renderer.material.mainTexture = pass1;
				} else {
					child.renderer.material.mainTexture = pass;
				}
			} else {
				child.renderer.material.mainTexture = pass;
			}
		}
	}
}

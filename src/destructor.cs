using UnityEngine;
using System.Collections;

/// <summary>
/// Holds health for the player or for another object; regen true means the player, with
/// regeneration, health bar and crosshair, while false means a destructible object that also draws
/// the pause button and pause menu.
/// </summary>
public class destructor : MonoBehaviour {

	public float health = 100; //Жизнь объекта.
	
	public Texture2D play;  //Текстуры для кнопок.
	public Texture2D menu;
	public Texture2D restart;
	public Texture2D fon;
	public Texture2D bar;
	public Texture2D bar1;
	public Texture2D bar2;
	public Texture2D bar3;
	public Texture2D pricel;
	
	public GameObject healthy;  //Сам объект.
	public GameObject dead;  //Префаб с покойным объектом.
	public GameObject player;  //Игрок.
	public GameObject pause;  //Объект меню паузы.
	
	public int temp = 0;  //Хранит в себе очки игрока.
	
	public bool regen = false;  //Нужна ли регенерация и вывод индикатора жизни.

	public GUIStyle style;
	
	private float lastHealth; //Используется по время регенерации.
	
	private float x;  //Для размера индикатора жизни.
	private float y;
	private float z;
	private float w;
	
	private float x1;  //Для размера полоски жизни.
	private float y1;
	private float z1;
	private float w1;
	
	private float x2;  //Для размера пррицела.
	private float y2;
	private float z2;
	private float w2;
	
	private float max;  //Информация о начальном кол-ве жизни.
	/// <summary>
	/// Regeneration multiplier; it grows by 0.5 with each undamaged interval and resets to 1 after
	/// any damage.
	/// </summary>
	private float k = 1; //Переменная для уеличения регенерации в процессе

	public float regening = 5;  //Сколько регенерируется жизни за секунду.
	public float delta = 3;  //Через сколько секунд после пропажи жизни начнется регенерация.
	
	public bool paused = false;  //На паузе ли игра.
	
	public bool end = false;  //Убита ли игра
	public bool end2 = false;  //Убит ли игрок.
	
	private Rect menuButton;  //Размеры кнопок паузы.
	private Rect restartButton;
	private Rect playButton;
	private Rect window;
	
	// Use this for initialization
	void Start () {
		
		
		// Max must be taken before any damage, since the health bar width is health / max.
		max = health;  //Начальное кол-во жизни объекта это и есть макмимальное.
		
		//Инициализация переменных для размеров.
		if(regen == true){
			StartCoroutine(Regenerate());
			// All sizes are scaled by screen height, so the HUD keeps its proportions at any
			// resolution.
			x = Screen.height * 0.02f;
			y = Screen.height * 0.1f;
			z = Screen.height * 0.3f;
			w = Screen.height * 0.05f;
			x1 = Screen.height * 0.076f;
			y1 = Screen.height * 0.108f;
			z1 = Screen.height * 0.236f;
			w1 = Screen.height * 0.034f;
			z2 = Screen.height * 0.2f;
			w2 = Screen.height * 0.2f;
			// Centres the crosshair: with height 1000 and width 1600 it is 200 wide and starts at
			// x 700, y 400.
			x2 = Screen.width * 0.5f - z2 * 0.5f;
			y2 = Screen.height * 0.5f - z2 * 0.5f;
		}else{
			z = Screen.height * 0.3f;
			w = Screen.height * 0.05f;
			// Places the bar against the right edge, leaving a gap of 0.12 of the screen height.
			x = Screen.width - Screen.height * 0.12f - z;
			y = Screen.height * 0.1f;
			z1 = Screen.height * 0.236f;
			w1 = Screen.height * 0.034f;
			x1 = Screen.width - z1 - Screen.height * 0.128f;
			y1 = Screen.height * 0.108f;
			z2 = Screen.height * 0.1f;
			w2 = Screen.height * 0.1f;
			x2 = Screen.width - Screen.height * 0.11f;
			y2 = Screen.height * 0.1f;
			window = new Rect (Screen.width/2 - Screen.height * 0.3f, Screen.height * 0.35f, Screen.height * 0.6f, Screen.height * 0.3f);
			menuButton = new Rect (Screen.width/2 - Screen.height * 0.25f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
			restartButton = new Rect (Screen.width/2 - Screen.height * 0.06f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
			playButton = new Rect (Screen.width/2 + Screen.height * 0.13f, Screen.height * 0.55f, Screen.height * 0.12f, Screen.height * 0.12f);
		}
	}
	
	
	/// <summary>
	/// Each call checks once and then restarts itself, so it runs for the life of the object.
	/// </summary>
	IEnumerator Regenerate () {
		lastHealth = health;  //Вспомогательная переменная.
		yield return new WaitForSeconds(delta);  //Ждет несколько секунд.
		// Health is only restored when it stayed the same for the whole delay. With regening 5,
		// the gains over successive quiet intervals are 5, 7.5, 10 and so on.
		if(lastHealth == health){  //Если кол-во жизни не менялось, то регенерирует.
			health += regening * k;
			k += 0.5f;
		}else{  //Если кол-во жизни менялось, то начинает все заново (е не регенерирует.).
			k = 1;
		}
		// The cap is fixed at 100 rather than max, so a starting health above 100 is cut to 100 by
		// the first regeneration check.
		if(health >= 100){  //Если жизнь выше 100 то оставляет 100.
			health = 100;	
		}
		// Calls itself again instead of looping, so each pass is a new coroutine.
		StartCoroutine(Regenerate());  //Повторет процесс.
	}
	
	/// <summary>
	/// Scene 0 is loaded on victory or for the menu, and scene 1 is loaded to restart.
	/// </summary>
	IEnumerator End(int num){  //В num есть номер сцены куда надо перейти.
		FindObjectOfType<gun>().GetComponent<AudioSource>().mute = true; //Выключяает звук пистолета.
		DestroyObject(GameObject.FindGameObjectWithTag("flash"));  
		DestroyObject(FindObjectOfType<gun>().GetComponent<gun>()); //Убивает скрипт пистолета.
		// WaitForSeconds uses scaled time, so this only finishes while timeScale is above zero.
		yield return new WaitForSeconds(5);
		Application.LoadLevel(num); //Конец игры/перезапуск.
	}
	
	//Проверка, есть ли еще жизнь.
	void Update () {
		// A health of exactly 0 does not count as dead; only values below zero end the game.
		if (health < 0) { //Если нет жизни то игра заканчивается.
			if(regen == true){
				// The paused flag ensures this death sequence runs only once, since Update keeps
				// running after health falls below zero.
				if(paused == false){
					DestroyObject (gameObject.GetComponent<look>());
					DestroyObject (gameObject.GetComponent<joystick>()); //Убивается управление камерой, двиением, спавнером..
					// Destroys the first destructor found other than this one, which keeps End running.
					foreach (destructor other in FindObjectsOfType<destructor>()) if (other != this) { DestroyObject (other); break; }
					DestroyObject (GameObject.FindGameObjectWithTag ("Finish"));
					DestroyObject (GameObject.FindGameObjectWithTag ("flash"));
					DestroyObject (gameObject.GetComponent<CharacterController>());
					if(FindObjectOfType<gun>() != null){
					
						FindObjectOfType<gun>().GetComponent<AudioSource>().mute = true; //Убиваются первернные объекты можно считать уже покойниками.
						FindObjectOfType<gun>().gameObject.AddComponent<BoxCollider>();
						DestroyObject (FindObjectOfType<gun>().GetComponent<gun>());
					}
					if(GameObject.FindGameObjectWithTag ("MainCamera") != null){
						// The camera gets a collider and rigidbody so it tips over and falls as a
						// death effect.
						GameObject.FindGameObjectWithTag ("MainCamera").AddComponent<CapsuleCollider>().height = 2f;
						GameObject.FindGameObjectWithTag ("MainCamera").AddComponent<Rigidbody>().AddTorque(Vector3.back * 10f);
					}
					Instantiate (pause, transform.position, transform.rotation); //Вызывается окно проигрыша и идет обработка проигрыша.
					paused = true;
					end = true;
					StartCoroutine(End(1));
				}
			}else{
				// The dead prefab is optional; with none set, the object simply vanishes.
				if(dead != null){
					Instantiate (dead, healthy.transform.position, healthy.transform.rotation); //Вызывает Префаб оконченной игры.
				}
				Destroy(healthy);  //убиваем сам объект.
				player.GetComponent<destructor>().end2 = true;  //Показывает что игра окончена.
				// The coroutine runs on the player's destructor because this object is destroyed
				// in the same frame.
				player.GetComponent<destructor>().StartCoroutine(End(0));  //Таже что и выше.
			}
		}
	}
	
	//Наносит урон.
	void ApplyDamage(float d)
	{
		// Damage is not clamped, so health can go well below zero.
		health -= d; //отнимает урон d от общего здоровья.
	}
	
	//Ставит паузу на игре.
	void pauseALL(){
		Time.timeScale = 0;  //Замораживает время.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = false; //Отняинает управление с помощью joystick.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = true; //Отмечает, что игра на ПАУЗЕ.
	}
	
	//Вывод интерфейса.
	void OnGUI () {
		// Set when Escape opened the pause this frame, so the play button does not resume in that
		// same frame.
		bool escaped = false;
		if (paused == false) {
			if (regen == true) { //Если нужна регенерация, то выводим индикатор жизни.
				GUI.DrawTexture (new Rect (x, y, z, w), bar);	
				// The bar width scales with health / max: at 50 of 100 health it is half the full
				// width.
				GUI.DrawTexture (new Rect (x1, y1, z1 * (health / max), w1), bar1);
				if(end2 == false){ //Пока игрок не мертв то ставим прицел.
					GUI.DrawTexture (new Rect (x2, y2, z2, w2), pricel);
				}
			}else{
				GUI.DrawTexture (new Rect (x, y, z, w), bar);	//Выводим индикатор жизни и прицел.
				GUI.DrawTexture (new Rect (x1, y1, z1 * (health / max), w1), bar1);
				// Escape counts the same as tapping the pause icon.
				if(GUI.Button(new Rect ( x2, y2, z2, w2), pricel, style) || Input.GetKeyDown(KeyCode.Escape)){  //Если нажата пауза то выполняем код ниже.
					pauseALL();
					paused = true;
					if(Input.GetKeyDown(KeyCode.Escape)){ //задает парамметр, чтобы в этом же кадре не сработала кнопка play.
						escaped = true;
					}
				}
			}
		}
		
		// The menu is drawn in the same OnGUI pass that set paused, so it shows without a
		// one-frame gap.
		if (paused == true && regen == false) {
			
			GUI.DrawTexture (window, fon); //Вывод окна паузы.
			if (GUI.Button(playButton, play, style) && escaped == false) {//обработка кнопки play
				GameObject.FindGameObjectWithTag ("Player").GetComponent<joystick>().youcan = true;
				GameObject.FindGameObjectWithTag ("Player").GetComponent<destructor>().paused = false;
				Time.timeScale = 1;
				paused = false;
        		}
        
			if (GUI.Button(restartButton, restart, style)) { //Обработка кнопки restart
				// timeScale must be reset before loading a level, or the new scene would start
				// frozen.
				Time.timeScale = 1;
				Application.LoadLevel(1);
				
			}
			if (GUI.Button(menuButton, menu, style)) { //Обработка кнопки menu
				Time.timeScale = 1;
				Application.LoadLevel(0);	
			}
		}
		if (end == true && regen == true) {  //Если ты умер, то выводим красный экран.
        		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bar2);	
				}
			
		if(end2 == true){ //Выводит окно поражения.
			GUI.DrawTexture (new Rect (Screen.width/2 - Screen.height * 0.3f, Screen.height * 0.4f, Screen.height * 0.6f, Screen.height * 0.2f), bar3);
		}
	}
}

/*
 * Builds and removes a small popup of UI buttons under this object: a sliding background plus
 * leaderboard, achievement and rate-us buttons, each instantiated from a prefab. GeneratePlugings
 * toggles the popup. It either schedules CreatObjects to add the four children in a fixed order,
 * or plays close animations and schedules DestroyMiniIcons. Later code finds each child by sibling
 * index, so the close triggers and destroy calls depend on that creation order. Each button's
 * click goes to one of three private handlers, which open the leaderboard, the Google Play Games
 * achievements UI or the rate-us panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginsGenerator : MonoBehaviour {

	static PluginsGenerator instance;

	public GameObject prefabLeaderboard;
	public GameObject prefabAchievement;
	public GameObject prefabRateUs;
	public GameObject prefabSlidingBG;



	/// <summary>
	/// Returns the cached instance, else the first one found in the scene, else a new object with
	/// this component added; a newly made one has no prefab references set.
	/// </summary>
	static internal PluginsGenerator Instance{

		get{

			if(instance!=null){

				return instance;

			}

			instance = FindObjectOfType(typeof(PluginsGenerator))as PluginsGenerator;

			if(instance!=null){

				return instance;

			}

			GameObject container = new GameObject("PluginsGenerator");

			instance=container.AddComponent<PluginsGenerator>();

			return instance;
		}
	}

	internal void ClearPlugins(){
		// Destroy is deferred to the end of the frame, so the children keep their indices while
		// the four calls run.
		if (transform.childCount!=0){
			Destroy (transform.GetChild(0).gameObject);
			Destroy (transform.GetChild(1).gameObject);
			Destroy (transform.GetChild(2).gameObject);
			Destroy (transform.GetChild(3).gameObject);
		}
	}



	/// <summary>
	/// Works as a toggle. With no children it builds the buttons after 0.1 s, once however often it is
	/// tapped in that time. Otherwise it triggers
	/// the close animations on the three icons and destroys all four children after 0.3 s, leaving
	/// the animations time to play.
	/// </summary>
	public void GeneratePlugings(){
		if (transform.childCount==0) {
			CancelInvoke("CreatObjects");
			Invoke("CreatObjects",0.1f);
		} else{
			// Indices 1 to 3 are the leaderboard, achievement and rate-us buttons in the order
			// CreatObjects adds them; child 0, the sliding background, gets no close trigger.
			transform.GetChild (1).gameObject.GetComponent<Animator> ().SetTrigger("CloseLeaderboard");
			transform.GetChild (2).gameObject.GetComponent<Animator> ().SetTrigger("CloseAchievement");
			transform.GetChild (3).gameObject.GetComponent<Animator> ().SetTrigger("CloseRateUs");
			Invoke("DestroyMiniIcons",0.3f);
		}
	}




	/// <summary>
	/// The call order fixes the sibling indices: background 0, leaderboard 1, achievement 2,
	/// rate-us 3.
	/// </summary>
	void CreatObjects(){
		CreatSliding ();
		CreatLeaderboard ();
		CreatAchievement ();
		CreatRateUs ();
	}

	void DestroyMiniIcons(){
		// If the popup is tapped again while closing, the second scheduled call finds no children
		// left and does nothing.
		if (transform.childCount!=0){
			Destroy (transform.GetChild(0).gameObject);
			Destroy (transform.GetChild(1).gameObject);
			Destroy (transform.GetChild(2).gameObject);
			Destroy (transform.GetChild(3).gameObject);
		}
	}

	// İlk olarak bizi ortadaki butonun arka plan keyfiyatını düzenleyecek olan SlidingBG dosyasını yaratıyoruz.
	void CreatSliding(){
		GameObject copyedObject = Instantiate (prefabSlidingBG);
		copyedObject.name = "transientButtonSliding";
		// Passing false keeps the prefab's local layout values relative to this parent instead of
		// preserving its world position.
		copyedObject.transform.SetParent (transform, false);
	}

	// Liderboard oluşturuyoruz.
	void CreatLeaderboard(){

		GameObject copyedObject = Instantiate (prefabLeaderboard);
		copyedObject.name = "transientButtonLeaderboard";
		copyedObject.transform.SetParent (transform, false);
		copyedObject.transform.localScale=new Vector3(1,1,1);
		copyedObject.GetComponent<RectTransform> ().anchoredPosition= new Vector3(0,gameObject.GetComponent<RectTransform>().anchoredPosition.x,0);
		Button button = copyedObject.GetComponent<Button> ();
		button.onClick.AddListener (() => {
			LeaderBoard ();
		});
	}
	// Achievement Oluşturuyoruz
	void CreatAchievement(){

		GameObject copyedObject = Instantiate (prefabAchievement);
		copyedObject.name = "transientButtonAchievement";
		copyedObject.transform.SetParent (transform, false);
		copyedObject.transform.localScale=new Vector3(1,1,1);
		copyedObject.GetComponent<RectTransform> ().anchoredPosition= new Vector3(0,gameObject.GetComponent<RectTransform>().anchoredPosition.x,0);
		Button button = copyedObject.GetComponent<Button> ();
		button.onClick.AddListener (() => {
			Achievement ();
		});
	}
	// RateUs Oluşturuyoruz
	void CreatRateUs(){

		GameObject copyedObject = Instantiate (prefabRateUs);
		copyedObject.name = "transientButtonRateUs";
		copyedObject.transform.SetParent (transform, false);
		copyedObject.transform.localScale=new Vector3(1,1,1);
		copyedObject.GetComponent<RectTransform> ().anchoredPosition= new Vector3(0,gameObject.GetComponent<RectTransform>().anchoredPosition.x,0);
		Button button = copyedObject.GetComponent<Button> ();
		button.onClick.AddListener (() => {
			RateUs ();
		});
	}
	void LeaderBoard(){
		LeaderboardSystem.Instance.ShowLeaderboard ();
	}
	void Achievement(){
		GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI ();
	}
	void RateUs(){
		SoundManager.Instance.SoundButtonClick ();

			UIManager.Instance.RateUsPanel.SetActive (true);

	}
}

/*
 * Draws a round's progress bar with tick marks and three star markers, and animates its fill.
 * SetStarBar lays out the ticks from a three-entry array. FillStars raises the fill target by one
 * step per call and lights a star marker, and Update eases the visible fill toward that target.
 * ClearFillAmount resets both values, since SetStarBar leaves them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarBarController : WordBehaviour {
	static StarBarController instance;

	public Image fill; // star fill

	public Sprite emptyStar, emptyStarTwo,emptyStarThree,fullStar,fullStarTwo,fullStarThree; // gıyrımlar
	public Image[] images; // gıyrım için images
	public float fillAmountPerValue; // starbar fill
	public float fillAmountValue; // starbar

	static internal StarBarController Instance{
		get{
			if(instance!=null){
				return instance;
			}
			instance = FindObjectOfType(typeof(StarBarController))as StarBarController;
			if(instance!=null){
				return instance;
			}
			GameObject container = new GameObject("StarBarController");
			instance=container.AddComponent<StarBarController>();
			return instance;
		}
	}


	/// <summary>
	/// starQuests[0], [1] and [2] are the tick positions of the one-, two- and three-star markers,
	/// and [2] is also the tick count, so images needs at least that many entries.
	/// </summary>
	public void SetStarBar (int[] starQuests) {


		//Sıfırlama İşlemleri
		foreach (Image image in images) {
			image.sprite = null;
			image.GetComponent<RectTransform > ().sizeDelta = new Vector2(2,37);
			image.gameObject.SetActive (false);
		}



		fillAmountPerValue=1f/starQuests [2];

		float gap = fill.rectTransform.rect.width / starQuests[2];


		// For example, with {3, 6, 10} and a fill 500 wide, ticks sit at 50, 100 and so on up to
		// 500. Tick 3 becomes the one-star icon moved 19 to the left, tick 6 the two-star icon and
		// tick 10 the three-star icon, and their labels are hidden. If two entries are equal, only
		// the first matching branch applies.
		for(int i = 1; i < starQuests[2] + 1;i++)
		{
			images [i - 1].gameObject.SetActive (true);
			float pos =  gap * i  ;
			images [i - 1].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (pos, 0);
			images [i - 1].sprite =null;
			images [i - 1].GetComponent<RectTransform> ().sizeDelta = new Vector2(2,24);
			images [i - 1].transform.GetChild (0).gameObject.SetActive (true);
			if (i == starQuests[0]) { // sadece 1 yıldız
				images [i - 1].sprite = emptyStar;
				images [i - 1].GetComponent<RectTransform> ().anchoredPosition= new Vector2(images[i-1].GetComponent<RectTransform>().anchoredPosition.x - 19,3);
				images [i - 1].GetComponent<RectTransform> ().sizeDelta = new Vector2(30,30);
				images[i-1].GetComponentInChildren<Text>().gameObject.SetActive(false);
			}
			else if (i == starQuests[1]) { // sadece 2 yıldız
				images [i - 1].sprite = emptyStarTwo;
				images [i - 1].GetComponent<RectTransform> ().anchoredPosition= new Vector2(images[i-1].GetComponent<RectTransform>().anchoredPosition.x - 38,0);
				images [i - 1].GetComponent<RectTransform> ().sizeDelta = new Vector2(60,30);
				images[i-1].GetComponentInChildren<Text>().gameObject.SetActive(false);
			}
			else if (i == starQuests[2]) { // sadece 3 yıldız
				images [i - 1].sprite = emptyStarThree;
				images [i - 1].GetComponent<RectTransform> ().anchoredPosition= new Vector2(images[i-1].GetComponent<RectTransform>().anchoredPosition.x - 59,0);
				images [i - 1].GetComponent<RectTransform> ().sizeDelta = new Vector2(60,45);
				images[i-1].GetComponentInChildren<Text>().gameObject.SetActive(false);
			}
		}


	}


	public void FillStars(int starCount, int[] quests)
	{
		// With ten ticks, each call adds 0.1 to the target; a starCount other than 1 to 3 only
		// advances the fill.
		fillAmountValue += fillAmountPerValue;
		switch (starCount) {
		case 1:
			images[quests[0] - 1].sprite = fullStar;
			break;
		case 2:
			images[quests[1] - 1].sprite = fullStarTwo;
			break;
		case 3:
			images[quests[2] - 1].sprite = fullStarThree;
			break;
		}
	}




	public void ClearFillAmount()
	{
		if (fill != null) {
			fillAmountValue = 0;
			fill.fillAmount = 0;
		}
	}
		
	void Update()
	{
		if(fill != null)
		{
			// The fill only moves up, closing a tenth of the remaining gap each frame, so
			// ClearFillAmount has to set fill.fillAmount to zero directly.
			if (fill.fillAmount <= fillAmountValue - float.Epsilon) {
				fill.fillAmount = Mathf.Lerp (fill.fillAmount, fillAmountValue, 0.1f); 
			}
		}
	}
}

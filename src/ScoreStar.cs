using UnityEngine;
using UnityEngine.UI;

public class ScoreStar : MonoBehaviour {
// Kelime içindeki skoru hesaplayan ve oluşan skorlara göre yıldız ve text barını ayarlayacak olan scriptimiz.
	static ScoreStar instance;

	public Image starSlot1; //kelimenin yanındaki yıldıza erişmek için
	public Image starSlot2;
	public Image starSlot3;
	public Sprite slotImage; //boş yıldız slotu
	public Sprite starImage; //yıldız

	static internal ScoreStar Instance{
		get{
			if(instance!=null){
				return instance;
			}
			instance = FindObjectOfType(typeof(ScoreStar))as ScoreStar;
			if(instance!=null){
				return instance;
			}
			GameObject container = new GameObject("ScoreStar");
			instance=container.AddComponent<ScoreStar>();
			return instance;
		}
	}	

	// Kelime altına atanmış skor miktarına göre "X kelimeden yanlış yerleştirdiniz" text i caktivatını ayarladığımız fonksiyon
	internal void OpenScoreText(){
		UIManager.Instance.ScoreText.gameObject.SetActive (true);
		starSlot1.gameObject.SetActive (false);
		starSlot2.gameObject.SetActive (false);
		starSlot3.gameObject.SetActive (false);
	}
	//Kelime altına atanmış skor miktarına göre "Star barını" caktivatını ayarladığımız fonksiyon
	internal void OpenStarImages(){
		UIManager.Instance.ScoreText.gameObject.SetActive (false);
		foreach (Image slot in new Image[] { starSlot1, starSlot2, starSlot3 }) {
			slot.gameObject.SetActive (true);
			slot.sprite = slotImage;
		}
	}

	internal void SetNewStar(int starCount){
		switch(starCount){
		case 1:
			starSlot1.sprite=starImage;
			break;
		case 2:
			starSlot2.sprite=starImage;
			break;
		case 3:
			starSlot3.sprite=starImage;
			break;
		}
	}

}

/*
 * Drives a five-stage selection screen that shows one stage panel at a time and fills in each
 * stage's label and progress text. OnEnable resets the screen to Stage1 and refreshes the texts.
 * SetGameStageTo, NextStage and BackStage switch panels by moving all of them out to x 5000 and
 * placing the chosen one at the origin. Progress comes from saved records read through
 * ObscuredPrefs and from star totals supplied by NextLevel. The NextLevel instance is cached in
 * Awake so it exists before OnEnable uses it.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class StageController : MonoBehaviour {

	static StageController instance;
	public bool isOpenStageFive;
	public GameObject LockStagePanel;
	public GameObject Stage1, Stage2, Stage3, Stage4, Stage5;
	public Text StageOneText, StageTwoText, StageThreeText, StageFourText, StageFiveText;

	[SerializeField]Text stageOneStarCount;
	public Text stageTwoStarCount, stageThreeStarCount,stageFourStarCount,stageFiveStarCount;
	NextLevel nextLevel;

	[SerializeField]GameStage currentGameStage;



	static internal StageController Instance{

		get{

			if(instance!=null){

				return instance;

			}

			instance = FindObjectOfType(typeof(StageController))as StageController;

			if(instance!=null){

				return instance;

			}

			GameObject container = new GameObject("StageController");

			instance=container.AddComponent<StageController>();

			return instance;
		}
	}
	internal Text StageOneStarCount {
		get {
			return this.stageOneStarCount;
		}
		set {
			stageOneStarCount = value;
		}
	}

	internal GameStage CurrentGameStage {
		get {
			return this.currentGameStage;
		}
		set {
			currentGameStage = value;
		}
	}

	void Awake(){
		nextLevel = NextLevel.Instance;
	}


	void OnEnable(){
		SetGameStageTo (GameStage.Stage1);
		SetStageInfoTexts ();
	}
	internal void SetStageInfoTexts(){ 
		CheckStageControl ();
		StageOneText.text = GetStageNo (1);
		StageTwoText.text = GetStageNo (2);
		StageThreeText.text = GetStageNo (3);
		StageFourText.text = GetStageNo (4);
		StageFiveText.text = GetStageNo (5);
	}	
	void CheckStageControl(){
		int totalCount=0;
		// Only stages 1 to 4 are checked, so the count runs from 0 to 4. Each key joins the stage
		// number with 1, giving "11", "21", "31" and "41". A missing record reads as "0 0 0 0",
		// and a record counts when its third space-separated field is not zero.
		for(int val =1; val < 5; val++){
			string tempLevel = val + "" + 1;
			string LastRecord = ObscuredPrefs.GetString(tempLevel, "0 0 0 0");
			string[] temp = LastRecord.Split(' ');
			int tempQuestIndex = System.Convert.ToInt32(temp[2]);

			if (tempQuestIndex != 0)
			{
				totalCount++;
			} 
		}
		StageTextController (totalCount);
	}

	void StageTextController(int stageNo){

		// The count sets how many stages show a star total and which show the info text. With a
		// count of 2, stages one and two show stars out of 30, while stages three and four get the
		// info text built from the previous stage's number. A count of 0 takes the default branch,
		// which matches case 1. Stage five's text is set here only in case 5; otherwise
		// GetStageFiveText sets it.
		switch(stageNo){
		case 1:
			stageOneStarCount.text= 	SetStars(1);
			stageTwoStarCount.text=	GetStageInfoText (1);
			stageThreeStarCount.text= 	GetStageInfoText (2);
			stageFourStarCount.text=	GetStageInfoText (3);
			break; 
		case 2:
			stageOneStarCount.text=	SetStars(1);
			stageTwoStarCount.text=	SetStars(2);
			stageThreeStarCount.text=	GetStageInfoText (2);
			stageFourStarCount.text=	GetStageInfoText (3);
			break; 
		case 3:
			stageOneStarCount.text=	SetStars(1);
			stageTwoStarCount.text=	SetStars(2);
			stageThreeStarCount.text=	SetStars(3);
			stageFourStarCount.text=	GetStageInfoText (3);
			break; 
		case 4:
			stageOneStarCount.text=	SetStars(1);
			stageTwoStarCount.text=	SetStars(2);
			stageThreeStarCount.text=	SetStars(3);
			stageFourStarCount.text=	SetStars(4);
			break; 
		case 5:
			stageOneStarCount.text=	SetStars(1);
			stageTwoStarCount.text=	SetStars(2);
			stageThreeStarCount.text=	SetStars(3);
			stageFourStarCount.text=	SetStars(4);
			stageFiveStarCount.text=	SetStars(5);
			break; 
		default:
			stageOneStarCount.text= SetStars(1);
			stageTwoStarCount.text= GetStageInfoText (1);
			stageThreeStarCount.text=	GetStageInfoText (2);
			stageFourStarCount.text=	GetStageInfoText (3);
			break;
		}
	}


	public string SetStars(int stageNo){
		// For example, a hasStars result of 12 gives "12/30".
		return nextLevel.hasStars (stageNo)+"/30";

	}
	string GetStageNo(int stageNo){
		
		return string.Format (Localization.Localize ("ID_Stage"), stageNo);
	}
	public string GetStageInfoText(int stageNo){
		return string.Format (Localization.Localize ("ID_LevelInfo"), stageNo);
	}

	void SetTransformStages(){
		// Every panel is moved out to x 5000 first, so after a SetStage method runs only its own
		// panel sits at the origin.
		Stage1.GetComponent<RectTransform> ().anchoredPosition =new Vector2(5000,0);
		Stage2.GetComponent<RectTransform> ().anchoredPosition=new Vector2(5000,0);
		Stage3.GetComponent<RectTransform> ().anchoredPosition=new Vector2(5000,0);
		Stage4.GetComponent<RectTransform> ().anchoredPosition=new Vector2(5000,0);
		Stage5.GetComponent<RectTransform> ().anchoredPosition=new Vector2(5000,0);
	}
	void SetStageOne(){
		SetTransformStages ();
		Stage1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}
	void SetStageTwo(){
		SetTransformStages ();
		Stage2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}
	void SetStageThree(){
		SetTransformStages ();
		Stage3.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}
	void SetStageFour(){
		SetTransformStages ();
		Stage4.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}

	void SetStageFive(){
		SetTransformStages ();
		Stage5.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
		GetStageFiveText ();
	}

	internal void SetGameStageTo(GameStage gameStage)
	{
		CurrentGameStage = gameStage;
		switch (CurrentGameStage)
		{
		case GameStage.Stage1:
			SetStageOne ();

			break;

		case GameStage.Stage2:
			SetStageTwo ();
			break;
		case GameStage.Stage3:
			SetStageThree ();
			break;

		case GameStage.Stage4:
			SetStageFour ();
			break;
		case GameStage.Stage5:
			SetStageFive ();

			break;
		}
	}
		public void NextStage()
	{
		// The enum runs from 1 to 5, so clamping keeps the stage in range: NextStage from Stage5
		// stays on Stage5 and just applies it again.
		GameStage newGameStage = (GameStage)Mathf.Clamp((int)CurrentGameStage + 1, (int)GameStage.Stage1, (int)GameStage.Stage5);
		SetGameStageTo(newGameStage);
	}
	public void BackStage()
	{
		GameStage newGameStage = (GameStage)Mathf.Clamp((int)CurrentGameStage - 1, (int)GameStage.Stage1, (int)GameStage.Stage5);
		SetGameStageTo(newGameStage);
	}

	public void CloseNextStageInfoText(int levelStage){
	}

	public void GetStageFiveText(){
		// When stage five is open, its star total sits at y 48.5; otherwise the label moves down
		// to y -48.5 and shows the localized stage-five text filled with the player's total stars.
		if (isOpenStageFive) {
			stageFiveStarCount.text = SetStars (5);
			stageFiveStarCount.GetComponent<RectTransform> ().anchoredPosition = new Vector3(3.5f,48.5f);
		} else {
			stageFiveStarCount.GetComponent<RectTransform> ().anchoredPosition = new Vector3(3.5f,-48.5f);
			stageFiveStarCount.text = string.Format (Localization.Localize ("ID_Stage5"), PlayerInformation.Instance.TotalStar);
		}
	}

		internal enum GameStage
		{
			Stage1 = 1,
			Stage2 = 2,
			Stage3 = 3,
			Stage4 = 4,
			Stage5 = 5
		}
}

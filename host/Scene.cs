// The start's scene: the engine's part of loading the game. It builds the objects the scripts expect, puts
// every script on its object and fills their serialized fields, as Unity would load the scene, then
// activates the root once all fields are set. Missing art is a blank Sprite or AudioClip named after its field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Both instance flags together let Set and Fill reach private fields as well as public ones;
	/// Fill adds DeclaredOnly so that each class level's own fields are visited once, including
	/// private fields of base classes that a plain lookup on the derived type would not return.
	/// </summary>
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// The "Canvas" object; every built object is created under it.
	/// </summary>
	public GameObject Root { get; private set; }
	/// <summary>The ButtonManager methods that each scene button calls, as its persistent listeners.</summary>
	public readonly Dictionary<Button, string[]> Bindings = new Dictionary<Button, string[]>();
	/// <summary>
	/// Read by the button and toggle listeners when they fire, not when they are added, so clicks
	/// reach the ButtonManager assigned in Create.
	/// </summary>
	ButtonManager buttonManager;

	public static Scene Build()
	{
		var scene = new Scene();
		scene.Create();
		return scene;
	}

	void Create()
	{
		Root = new GameObject("Canvas");
		// Root stays inactive while everything is built, so that in Unity no script under it wakes
		// before its fields are filled and Set has run.
		Root.SetActive(false);

		// All managers share one object. Add returns an existing component of the same type
		// instead of adding a second one.
		GameObject managers = Obj("Managers", Root);
		Add<Localization>(managers);
		Add<PanelStateManager>(managers);
		Add<GameStateManager>(managers);
		Add<GameManager>(managers);
		InGameManager inGame = Add<InGameManager>(managers);
		Add<UIManager>(managers);
		buttonManager = Add<ButtonManager>(managers);
		ControllerAnim anim = Add<ControllerAnim>(managers);
		// Kept so that Options.generalSounds can be set to this source below.
		AudioSource effects = Add<AudioSource>(managers);
		SoundManager sound = Add<SoundManager>(managers);
		Add<OptionsMenu>(managers);
		Add<LevelInfoProperty>(managers);
		Add<PlayerInformation>(managers);
		Add<NextLevel>(managers);
		Add<LeaderboardSystem>(managers);
		Add<GetJsonValue>(managers);
		Add<QuestionList>(managers).myLevel = new List<int> { 3, 4, 5, 6, 7, 8, 10 };
		Add<Tools>(managers);
		// Gets its own child object because Add<AudioSource> on managers would hand back the
		// effects source from above.
		Add<AudioSource>(Obj("themeMusic", managers));

		// Prefab templates live under a hidden parent so they never show in the scene dump.
		GameObject prefabs = Obj("prefabs", Root, false);
		foreach (string name in new[] { "prefabHelp", "prefabOptions", "prefabLeaderboard", "prefabAchievement", "prefabRateUs" })
			Add<Animator>(Btn(name, prefabs).gameObject);
		Add<Animator>(Img("prefabSlidingBG", prefabs).gameObject);
		Btn("prefabSoundButton", prefabs);
		Btn("prefabLanguageButton", prefabs);
		Btn("prefabMusicButton", prefabs);
		Label("letter", Btn("prefabLetter", prefabs).gameObject);

		Obj("loadingPanel", Root, false);
		BuildMainMenu();
		BuildChooseMode();
		BuildOptions();
		BuildLevelSelection();
		BuildLevelInfo();
		// The HUD object is kept here because ControllerAnim's panelHUD needs the GEAnim added to
		// it.
		GameObject hud = BuildHud();
		BuildPause();
		BuildResults();
		BuildSmallPanels();

		// Set writes fields before Fill runs, and Fill leaves non-null fields alone, so these
		// hand-picked values win over Fill's lookup by field name. A field name here must exist on
		// the runtime type, or GetField returns null and the call throws.
		Set(anim, "panelMainMenu", Add<GEAnim>(Find("mainMenuPanel")));
		Set(anim, "buttonSinglePlayer", Add<GEAnim>(Find("play")));
		Set(anim, "panelHUD", Add<GEAnim>(hud));
		Set(anim, "panelWordSpaceArea", Add<GEAnim>(Find("wordSpace")));
		Set(anim, "TextCountTime", Add<GEAnim>(Find("countTimeText")));
		Set(anim, "levelUp", Add<GEAnim>(Find("levelUpText")));
		Set(anim, "levelInfo", Add<GEAnim>(Find("levelInfoText")));
		Set(anim, "ready", Add<GEAnim>(Find("readyObject")));
		// The animator's "empty" field takes the root's transform.
		Set(anim, "empty", Root.transform);
		Set(inGame, "wordSpace", Find("wordSpace").transform);
		Set(sound, "timerSlider", Find("timeSlider"));
		// Options was added to optionsPanel in BuildOptions, so this finds it rather than adding
		// one.
		Options options = Find("optionsPanel").GetComponent<Options>();
		Set(options, "generalSounds", effects);

		// Tree is taken once, breadth-first, so the managers are filled before the panels. Only
		// components from the game's own assembly are filled; Unity components such as Text, Image
		// and Button are skipped.
		foreach (GameObject go in Tree(Root))
			foreach (Component c in go.GetComponents<Component>())
				if (c.GetType().Assembly == typeof(UIManager).Assembly) Fill(c);
		Root.SetActive(true);
	}

	void BuildMainMenu()
	{
		GameObject menu = Obj("mainMenuPanel", Root, false);
		Img("appNameImage", menu);
		// The Play label shows the localized text through the format "{0} >".
		Localized(Btn("play", menu, "ButtonOpenChooseMode").gameObject, "ID_Play", UILocalize.CaseType.None, "{0} >");
		Btn("options", menu, "ButtonOpenMiniPanel");
		Add<OptionsGenerator>(Obj("optionsIcons", menu));
		Btn("plugins", menu, "ButtonPluginsGenerator");
		Add<PluginsGenerator>(Obj("pluginsIcons", menu));
		Btn("busPromotionButton", menu, "ButtonDefaultPromotionCodeGet");
		GameObject info = Obj("busPromotionInfoPopUp", menu, false);
		Btn("get", info, "ButtonBusPromotionGet");
		GameObject promotion = Obj("busPromotionPanel", menu, false);
		Add<InputField>(Obj("promoteCodeInputField", promotion));
		Btn("check", promotion, "ButtonCompareCodes");
		Btn("close", promotion, "ButtonClosePromote");
		GameObject result = Obj("busPromotionTrueFalseInfoPopUp", promotion, false);
		Label("promoteText", result);
		Img("promoteCompaleKeysImage", result);
		GameObject cloud = Obj("cloud", menu);
		// Set in local coordinates because Obj parents with worldPositionStays false.
		cloud.transform.localPosition = new Vector3(200, 300, 0);
		Add<CloudMovement>(cloud).cloudSpeed = 20;
	}

	void BuildChooseMode()
	{
		GameObject panel = Obj("chooseModePanel", Root, false);
		Localized(Btn("endless", panel, "ButtonStartAtMenu").gameObject, "ID_Endless", UILocalize.CaseType.None, null);
		Localized(Btn("levels", panel, "ButtonLevelSelectionAtMenu").gameObject, "ID_Levels", UILocalize.CaseType.None, null);
		// Two listeners: each click calls both methods in the order listed.
		Localized(Btn("rival", panel, "ButtonMultiplayerAtMenu", "ButtonStartNextPeer").gameObject, "ID_Rival", UILocalize.CaseType.None, null);
		Btn("back", panel, "ButtonBackMainMenuAtChooseMode");
	}

	void BuildOptions()
	{
		GameObject panel = Obj("optionsPanel", Root, false);
		Add<Options>(panel);
		Localized(Obj("title", panel), "ID_Options", UILocalize.CaseType.AllUpper, null);
		Toggle vibration = Add<Toggle>(Obj("vibration", panel));
		// The listener ignores the new value and calls ToggleVibration on every change. This
		// toggle has no Bindings entry, so it is flipped by the toggle command, not found by
		// press.
		vibration.onValueChanged.AddListener(on => buttonManager.ToggleVibration());
		foreach (string name in new[] { "sound", "music" })
		{
			GameObject button = Btn(name, panel, name == "sound" ? "ButtonChangeSoundOptionPanel" : "ButtonChangeMusicOptionPanel").gameObject;
			Img(name + "SwitchBtn", button).transform.localPosition = new Vector3(40, 0, 0);
			Img(name + "SwitchTxt", button).transform.localPosition = new Vector3(40, 0, 0);
		}
		Img("languageImage", Btn("language", panel, "ButtonChangeLanguageOptionPanel").gameObject);
		// With no methods the button gets no listener and no Bindings entry.
		Btn("optionButton", panel);
		Add<Slider>(Obj("soundSlider", panel));
		Btn("back", panel, "ButtonBackToMainMenuFromOptionMenu");
		Btn("fenroria", panel, "ButtonFenroria");
	}

	void BuildLevelSelection()
	{
		GameObject panel = Obj("levelSelectionPanel", Root, false);
		Add<StageController>(panel);
		// Indexed by stage - 1, e.g. stage 2 gives the labels StageTwoText and stageTwoStarCount.
		string[] numbers = { "One", "Two", "Three", "Four", "Five" };
		for (int stage = 1; stage <= 5; stage++)
		{
			GameObject stagePanel = Obj("Stage" + stage, panel);
			// Each stage's level buttons sit under a child named by the stage number. Every stage
			// repeats the names "1" to "10", so a tap needs PARENT/NAME: "3/7" is level 7 of stage
			// 3.
			GameObject levels = Obj(stage.ToString(), stagePanel);
			// Only stage five gets a locked view.
			if (stage == 5) Obj("LockStagePanel", Obj("lockedView", stagePanel));
			Label("Stage" + numbers[stage - 1] + "Text", stagePanel);
			Label("stage" + numbers[stage - 1] + "StarCount", stagePanel);
			for (int level = 1; level <= 10; level++)
			{
				Button button = Btn(level.ToString(), levels);
				LevelProperties properties = Add<LevelProperties>(button.gameObject);
				// levelText goes through Set, while the star and lock images are assigned
				// directly.
				Set(properties, "levelText", Label("number", button.gameObject));
				properties.starOne = Img("starOne", button.gameObject);
				properties.starTwo = Img("starTwo", button.gameObject);
				properties.starThree = Img("starThree", button.gameObject);
				properties.lockImage = Img("lock", button.gameObject);
			}
		}
		Btn("next", panel, "ButtonNextLevelStage");
		Btn("back", panel, "ButtonBackLevelStage");
		Btn("chooseMode", panel, "ButtonBackChooseModeAtLevelSelectionPanel");
	}

	void BuildLevelInfo()
	{
		GameObject panel = Obj("levelInfoPanel", Root, false);
		Label("levelInfoTxt", panel);
		Label("questOneText", panel);
		Label("questTwoText", panel);
		Label("questThreeText", panel);
		Btn("play", panel, "ButtonStartLevelGameAtLevelInfoPanel");
		Btn("back", panel, "ButtonBackLevelSelectionAtLevelInfoPanel");

		GameObject tutorial = Obj("tutorialPanel", Root, false);
		Label("mainTutorialText", tutorial);
		Label("trueTutorialText", tutorial);
		Label("falseTutorialText", tutorial);
		Btn("play", tutorial, "ButtonCloseTutorial", "ButtonClickTutorial");
	}

	/// <summary>The game screen starts shown, so that the managers find its behaviours when they wake; the start hides it.</summary>
	GameObject BuildHud()
	{
		GameObject hud = Obj("potraitGameScreenPanel", Root);
		GameObject words = Obj("wordSpace", hud);
		((RectTransform)words.transform).sizeDelta = new Vector2(1080, 1600);
		Obj("StartPosition", words);
		GameObject timeArea = Obj("panelGameTimeArea", hud);
		Add<Animator>(Obj("gameTime", timeArea));
		Label("gameTimeText", timeArea);
		GameObject slider = Obj("timeSlider", timeArea);
		Add<AudioSource>(slider);
		Img("SliderBackground", slider);
		Img("SliderImage", slider);
		Label("countTimeText", hud);
		Add<TimerController>(Obj("timer", hud));
		GameObject stars = Obj("starSlider", hud);
		StarBarController bar = Add<StarBarController>(stars);
		bar.fill = Img("fill", stars);
		bar.fill.rectTransform.sizeDelta = new Vector2(300, 20);
		// Ten markers, each with a count label from "1" to "10".
		bar.images = new Image[10];
		for (int i = 0; i < 10; i++)
		{
			bar.images[i] = Img("marker" + (i + 1), stars);
			Label("count", bar.images[i].gameObject, (i + 1).ToString());
		}
		GameObject slots = Obj("scoreStar", hud);
		Add<ScoreStar>(slots);
		Img("starSlot1", slots);
		Img("starSlot2", slots);
		Img("starSlot3", slots);
		Label("scoreText", hud);
		Label("levelText", hud);
		foreach (string name in new[] { "wordPointText", "comboCountText", "levelUpText", "levelInfoText", "comboTextTrueWord" })
			Label(name, hud).gameObject.SetActive(false);
		Label("readyObject", hud, "Ready").gameObject.SetActive(false);
		Obj("ignorePanel", hud, false);
		Btn("pauseButtonInGame", hud, "ButtonPauseMenuInGame");
		Btn("buttonSoundInGamePanel", hud, "ButtonSoundMute");
		Btn("helpButton", hud, "ButtonOpenHelp");
		Btn("give20Sec", hud, "Give20Sec");
		return hud;
	}

	void BuildPause()
	{
		GameObject panel = Obj("pauseHUDPanel", Root, false);
		GameObject menu = Obj("panelPause", panel, false);
		Btn("resumeGameButton", menu, "ButtonResumeMenuInGame");
		Btn("restart", menu, "ButtonRestarInGame");
		Btn("leave", menu, "ButtonLeaveGameInGame", "ButtonBackToMainMenu");
		Label("pauseTime", menu);
	}

	void BuildResults()
	{
		GameObject panel = Obj("youWinPanel", Root, false);
		foreach (string name in new[] { "youWinText", "gameoverText", "starCountText", "scoreFinishText", "scoreFinalText", "bestScoreFinalText", "levelGameOverText", "levelInfoAtGameOverForLevelText", "endGameText" })
			Label(name, panel);
		Obj("newRecord", panel, false);
		GameObject next = Btn("buttonNextLevel", panel, "ButtonNextLevel").gameObject;
		Label("text", Img("resumeImage", next).gameObject);
		Btn("tryAgain", panel, "ButtonTryAgainAtGameOverPanel");
		Btn("stages", panel, "ButtonGameOverAtGameTimePanel");
		Btn("home", panel, "ButtonBackToMainMenu");
		Btn("leaderboard", panel, "ButtonOpenLeaderBoard");
		Btn("achievements", panel, "ButtonOpenAchievement");
	}

	void BuildSmallPanels()
	{
		GameObject help = Obj("helpPanel", Root, false);
		Label("mainHelpText", help);
		Label("trueHelpText", help);
		Label("falseHelpText", help);
		Btn("endless", help, "ButtonHelpEndlessMode");
		Btn("level", help, "ButtonHelpLevelMode");
		Btn("close", help, "ButtonCloseHelp");
		GameObject sure = Obj("areYouSurePanel", Root, false);
		Btn("yes", sure, "ButtonAreYouSureYes");
		Btn("no", sure, "ButtonAreYouSureNo");
		GameObject rate = Obj("rateUsPanel", Root, false);
		Btn("rate", rate, "ButtonRateUsRate");
		Btn("later", rate, "ButtonRateUsLater");
		Obj("videoInfoPanel", Root, false);
		Obj("starPanel", Root, false);
		Obj("panelCashPlay", Root, false);
		Obj("optionBackGround", Root, false);
		// Img and Label always create active objects, so these two are hidden afterwards.
		Img("AdMobPanel", Root).gameObject.SetActive(false);
		Label("fpsShow", Root, "FPS").gameObject.SetActive(false);
	}

	GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		// worldPositionStays false keeps the new object's local position and size as they were.
		go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		// Repeated calls for the same type return one shared component; this is why Localized can
		// add Text to a label object that may already have one.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(Obj(name, parent));
		label.text = text;
		return label;
	}

	Image Img(string name, GameObject parent)
	{
		return Add<Image>(Obj(name, parent));
	}

	/// <summary>A button whose persistent listeners call these ButtonManager methods.</summary>
	Button Btn(string name, GameObject parent, params string[] methods)
	{
		// Every button is built on an Image object, as a Unity UI button usually is.
		GameObject go = Img(name, parent).gameObject;
		Button button = Add<Button>(go);
		foreach (string method in methods)
		{
			// The name must be a public ButtonManager method with no parameters, because the
			// listener invokes it with no arguments.
			MethodInfo m = typeof(ButtonManager).GetMethod(method);
			// The lambda captures this iteration's m and reads buttonManager only when clicked.
			button.onClick.AddListener(() => m.Invoke(buttonManager, null));
		}
		// Only buttons with at least one method are recorded, so Press can only find those.
		if (methods.Length > 0) Bindings[button] = methods;
		return button;
	}

	void Localized(GameObject go, string key, UILocalize.CaseType caseType, string format)
	{
		// The localized text goes on a child object named "label", which gets both a UILocalize
		// and a Text.
		UILocalize label = Add<UILocalize>(Obj("label", go));
		Add<Text>(label.gameObject);
		label.key = key;
		label.LocaleCase = caseType;
		label.format = format;
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, Fields).SetValue(target, value);
	}

	public GameObject Find(string name)
	{
		// Breadth-first from Root, inactive objects included, so a repeated name resolves to the
		// shallowest, earliest-built copy: Find("play") returns the main menu's button, built
		// before levelInfoPanel's. Root itself matches "Canvas".
		foreach (GameObject go in Tree(Root))
			if (go.name == name) return go;
		return null;
	}

	static List<GameObject> Tree(GameObject top)
	{
		// The list grows while it is walked by index, which gives a breadth-first order without a
		// queue; top is the first entry.
		var list = new List<GameObject> { top };
		for (int i = 0; i < list.Count; i++)
			foreach (Transform child in list[i].transform) list.Add(child.gameObject);
		return list;
	}

	/// <summary>
	/// Fills a script's empty fields as the Inspector would: an object reference with the object of the
	/// field's name (in the script's own object first), art with a blank asset named after the field.
	/// </summary>
	void Fill(Component script)
	{
		// Climbs from the script's own type up to, but not including, MonoBehaviour, so Unity's
		// own fields are never touched.
		for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
			{
				// Static, private unserialized and already-set fields are skipped. A value-type
				// field boxes to non-null, so ints, floats and bools are always left as they are.
				if (f.IsStatic || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(script) != null) continue;
				if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
				else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
				{
					// The script's own subtree, excluding itself, is searched first, so a repeated
					// name such as back resolves to the copy under the script's object; only then
					// is the whole tree searched.
					GameObject go = FindIn(script.gameObject, f.Name) ?? Find(f.Name);
					// With no object of that name the field stays null.
					if (go == null) continue;
					if (f.FieldType == typeof(GameObject)) f.SetValue(script, go);
					else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(RectTransform)) f.SetValue(script, go.transform);
					else f.SetValue(script, go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType));
				}
			}
	}

	static GameObject FindIn(GameObject top, string name)
	{
		foreach (GameObject go in Tree(top))
			if (go.name == name && go != top) return go;
		return null;
	}
}

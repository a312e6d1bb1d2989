/*
 * Registers this object's command handlers so the FPS display can be switched on or off by a named
 * command.
 */
using UnityEngine;
using Opencoding.CommandHandlerSystem;

public class Tools : MonoBehaviour {
	public GameObject fpsShow;
	static Tools instance;
	static internal Tools Instance{

		get{

			if(instance!=null){

				return instance;

			}

			instance = FindObjectOfType(typeof(Tools))as Tools;

			if(instance!=null){

				return instance;

			}

			GameObject container = new GameObject("Tools");

			instance=container.AddComponent<Tools>();

			return instance;
		}
	}

	void Awake (){
		// The handlers are removed again in OnDestroy so the registry does not keep a destroyed
		// object.
		CommandHandlers.RegisterCommandHandlers(this);
	}



	void OnDestroy (){
		CommandHandlers.UnregisterCommandHandlers(this);
	}

	[CommandHandler(Name = "FPSOPEN", Description = "Show FPS is enabled or not. 0=disabled, 1=enabled")]
	public void SetFpsLock (int enabled){
		// Only a value of 1 shows the FPS object; any other value hides it.
		if (enabled == 1) {
			fpsShow.SetActive (true);
		} else {
			fpsShow.SetActive (false);
		}
	}
}

/*
 * Unlocks level-select buttons from a saved comma-separated list of button names, defaulting to
 * "Level1" on first run.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	GameObject button;
	
	public Sprite unLockSprite;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("level_unlock")==string.Empty){
			PlayerPrefs.SetString("level_unlock","Level1");
		}

		string level_unlock=PlayerPrefs.GetString("level_unlock");
		if(level_unlock!=string.Empty){
			// Each name must match a scene object that has a child named "lock", or the Find calls
			// below return null.
			string[] levelNames= level_unlock.Split(new[] { ',' });
			foreach (string levelName in levelNames){
				Debug.Log (levelName);
				button=GameObject.Find(levelName);
				// MenuScript makes the button clickable, and its default branch loads the scene
				// named after the button.
				button.AddComponent<MenuScript>();
				GameObject lockObj=button.transform.FindChild("lock").gameObject;
				lockObj.SetActive(false);
			}
		}
	}

	void Update () {
	}
}

/*
 * Static level-1 settings (scene name, gold and gem counts) and a shared current-level number.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour {
	public static string LEVEL_NAME_1="level1";

	public static int LEVEL_GOLD_1=20;

	public static int LEVEL_GEM_1=4;

	public static int CURRENT_LEVEL;
}

/*
 * Sets the skin of the objects in player from the saved SelectedPlayer value: 0, 1 and 2 pick
 * playerMaterial_1, _2 and _3, matched index by index, so each set needs at least as many entries
 * as player; any other value leaves the materials unchanged.
 */
using UnityEngine;

public class PlayerMateriallHandler : MonoBehaviour {
	public Material[] playerMaterial_1,playerMaterial_2,playerMaterial_3;
	public GameObject[] player;
	// Use this for initialization
	void Start () {
		int selectedPlayerNo = PlayerPrefs.GetInt ("SelectedPlayer");
		if (selectedPlayerNo == 0) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_1 [i];
			}
		} else if (selectedPlayerNo == 1) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_2 [i];
			}
		} else if (selectedPlayerNo == 2) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_3 [i];
			}
		}//end
	}//start()
	
	void Update () {}
}

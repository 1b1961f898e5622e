using UnityEngine;

public class PlayerMateriallHandler : MonoBehaviour {
	public Material[] playerMaterial_1,playerMaterial_2,playerMaterial_3;
	public GameObject[] player;
	// Use this for initialization
	void Start () {
		int tmp = PlayerPrefs.GetInt ("SelectedPlayer");
		if (tmp == 0) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_1 [i];
			}
		} else if (tmp == 1) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_2 [i];
			}
		} else if (tmp == 2) {
			for (int i = 0; i < player.Length; i++) {
				player [i].GetComponent<SkinnedMeshRenderer> ().material = playerMaterial_3 [i];
			}
		}//end
	}//start()
	
	void Update () {}
}

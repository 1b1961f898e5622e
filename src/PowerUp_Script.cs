using UnityEngine;

public class PowerUp_Script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sits on the player. Touching an object tagged "Health_" restores full health and removes
	/// that pickup.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Health_")
		{
				gameObject.GetComponent<Invector.CharacterController.vThirdPersonController> ().currentHealth = gameObject.GetComponent<Invector.CharacterController.vThirdPersonController> ().maxHealth;

				Destroy (other.gameObject);
		}//end
	}
}

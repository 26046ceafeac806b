using UnityEngine;

/// <summary>
/// A lockable item button. The item is usable where the scene marks it free, or where its saved
/// object name + "_Item_Status" is 1, the same key that Terrian reads for its setting buttons.
/// </summary>
public class Items_ : MonoBehaviour {

	public bool Item_Status;
	public GameObject UnlockDialogue;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt (gameObject.name + "_Item_Status") == 1) {
			Item_Status = true;
		}
	}

	/// <summary>
	/// Called for a locked item: shows its unlock dialogue. Nothing here unlocks the item.
	/// </summary>
	public void Button_Click () {
		UnlockDialogue.SetActive (true);
	}
}

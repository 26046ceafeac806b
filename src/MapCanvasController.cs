using UnityEngine;

/// <summary>
/// The mini map. It follows the first-person player or the character, as GameController tells it,
/// keeping its own height.
/// </summary>
public class MapCanvasController : MonoBehaviour {

	public Transform FPS_Player;
	public Transform Character_Player;
	Transform followed;

	public void UpdatePlayer_Transform (string playerinfo) {
		if (playerinfo == "fps") {
			followed = FPS_Player;
		} else {
			followed = Character_Player;
		}
	}

	void LateUpdate () {
		// Nothing is followed until GameController first calls UpdatePlayer_Transform.
		if (followed) {
			transform.position = new Vector3 (followed.position.x, transform.position.y, followed.position.z);
		}
	}
}

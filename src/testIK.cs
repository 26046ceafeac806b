using UnityEngine;

/// <summary>
/// Copies oj's position every frame, not its rotation.
/// </summary>
public class testIK : MonoBehaviour {


	public GameObject oj;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = oj.transform.position;
	}
}

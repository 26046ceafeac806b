using UnityEngine;

/// <summary>
/// The showroom camera. It keeps itself distance away from the target, along its present direction
/// from it.
/// </summary>
public class OrbitCamera : MonoBehaviour {

	public Transform target;
	public float distance;

	void LateUpdate () {
		transform.position = target.position + (transform.position - target.position).normalized * distance;
	}
}

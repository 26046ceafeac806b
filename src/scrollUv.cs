/*
 * Scrolls a material's texture offset at uvAnimationRate units per second, using the renderer's
 * own material when none is assigned.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour {
	public Material mat;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;

	void  Start () {
		if (mat == null) {
			mat = GetComponent<Renderer>().material; 
			return;    
		}

	}
	void  LateUpdate()
	{ 
		uvOffset += ( uvAnimationRate * Time.deltaTime);    

		mat.SetTextureOffset( textureName, uvOffset );  
	}
}

using UnityEngine;

[System.Serializable]
public class animtex : MonoBehaviour {

	public int uvAnimationTileX = 24; //24
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	
	// Update is called once per frame
	void Update () {
		// At 10 fps, a time of 3.25 s gives index 32. With 24×1 tiles it wraps to frame 8.
		int index = (int)(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
 
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
 
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		// Accessing renderer.material gives this object its own material instance.
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
}

using UnityEngine;

public class BBDynamicTexture : MonoBehaviour {

	public Color color1 = Color.blue;
	public Color color2 = Color.red;
	Texture2D bandTex;
	
	
	// Use this for initialization
	void Start () {
		changeDiceColor( color1, color2 );
	}
	
	// Update is called once per frame
	void Update () {
		// Repainted every frame, so colour changes made in the inspector show at once. It spins 25
		// degrees per second on each axis.
		changeDiceColor( color1, color2 );
		transform.Rotate( Vector3.one * 25.0f * Time.deltaTime );
	}
	
	void changeDiceColor( Color a, Color b )
	{
		// A 2x2 texture, made once: the left column is color1 and the right column color2.
		if ( bandTex == null ) bandTex = new Texture2D( 2, 2, TextureFormat.ARGB32, false );
		bandTex.SetPixel( 0, 0, color1 );
		bandTex.SetPixel( 0, 1, color1 );
		bandTex.SetPixel( 1, 0, color2 );
		bandTex.SetPixel( 1, 1, color2 );
		bandTex.Apply();
		// Point filtering keeps a hard edge between the two colours. Clamp stops the edges from
		// wrapping into each other.
		bandTex.filterMode = FilterMode.Point;
		bandTex.wrapMode = TextureWrapMode.Clamp;
		renderer.material.mainTexture = bandTex;
	}
}

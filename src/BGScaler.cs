/*
 * Stretches the attached sprite to cover exactly the main orthographic camera's view, centred at
 * the world origin.
 */
using UnityEngine;

public class BGScaler : MonoBehaviour 
{
	private SpriteRenderer sr;

	// Use this for initialization
	private void Start () 
	{
		sr = GetComponent<SpriteRenderer>();
		
		if(sr == null)  
		{
			return;  
		}
		
		transform.localScale = Vector3.one;
		transform.position = Vector3.zero;
		
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float orthoHeight = Camera.main.orthographicSize * 2;
		// Width follows the screen's aspect ratio: orthographic size 5 on a 1920x1080 screen gives
		// a height of 10 and a width of 10/1080*1920 ≈ 17.78.
		float orthoWidth = orthoHeight / Screen.height * Screen.width;
		
		transform.localScale = new Vector3(orthoWidth / width, orthoHeight / height, 1);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		
	}
}

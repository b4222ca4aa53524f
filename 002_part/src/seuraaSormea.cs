/*
 * Glides the object toward where the first touch begins, projected distance units in front of the
 * main camera.
 */
using UnityEngine;

[System.Serializable]
public class seuraaSormea : MonoBehaviour {

	public float distance = 5;
	public Vector3 koordinaatti;
	void Start () {
		koordinaatti = transform.position;
	}
	void Update () {
		
		if (Input.touchCount > 0) 
		{
		if (Input.GetTouch(0).phase == TouchPhase.Began) {
		Vector2 touch = Input.GetTouch(0).position;
				
		Vector3 touchPos = new Vector3 (touch.x, touch.y, distance);
		
		koordinaatti = Camera.main.ScreenToWorldPoint (touchPos);

				}
		}
		
		// Moves at most one unit per frame, so the glide speed depends on frame rate.
		transform.position = Vector3.MoveTowards (transform.position, koordinaatti, 1);
	}
	
}

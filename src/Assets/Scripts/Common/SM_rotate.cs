using UnityEngine;

public class SM_rotate : MonoBehaviour
{
	public Vector3 rotation = Vector3.right * 180.0f;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rotation is degrees per second, so scaling by frame time keeps speed frame-rate
		// independent.
		transform.Rotate( rotation * Time.deltaTime );
	}
}

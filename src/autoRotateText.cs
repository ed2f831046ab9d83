using UnityEngine;

public class autoRotateText : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Faces the same way as the camera, with the camera's up, every frame.
				gameObject.GetComponent<RectTransform> ().rotation = Quaternion.LookRotation (Camera.main.transform.forward, Camera.main.transform.up);
		}
}

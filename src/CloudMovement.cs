using UnityEngine;


/// <summary>
/// Moves the object left at cloudSpeed units per second, independent of frame rate.
/// </summary>
public class CloudMovement : MonoBehaviour {
	
	[SerializeField]public float cloudSpeed;
	Vector3 cloudPosition;
	
	// Use this for initialization
	void Start () {
		cloudPosition = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Translate(Vector3.left * Time.deltaTime * cloudSpeed);
	
	}
	/// <summary>
	/// Moving back to the position from Start means the cloud restarts its drift each time it is
	/// enabled again.
	/// </summary>
	void OnDisable() {
		transform.position = cloudPosition;
		
	}
}

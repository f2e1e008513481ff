using UnityEngine;

/// <summary>
/// Spins around z by speed every frame, starting from the rotation set in the scene.
/// </summary>
public class drehen : MonoBehaviour {
	float x;
	float y;
	float z;
	
	Vector3 rotationVector;

	
	public float speed = 0.1f;
								
	// Use this for initialization
	void Awake () {
		rotationVector = transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Euler(rotationVector);
		
		rotationVector.z += speed;
	}
}

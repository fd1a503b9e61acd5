using UnityEngine;

/// <summary>
/// Drives the player's robot with its CharacterController the way EnemyMove drives a bot: W and S
/// along its forward axis at speed, A and D turn it. PlayerHealth halves speed for a red leg.
/// </summary>
public class Movement : MonoBehaviour {

	public float speed = 30;
	public float turnSpeed = 90;

	private float gravity = 20;
	private CharacterController controller;

	void Start () {
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 moveDirection = Vector3.zero;
		if (Input.GetKey(KeyCode.W)) {
			moveDirection += transform.forward * speed;
		}
		if (Input.GetKey(KeyCode.S)) {
			moveDirection -= transform.forward * speed;
		}
		if (Input.GetKey(KeyCode.A)) {
			transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
		}
		if (Input.GetKey(KeyCode.D)) {
			transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}

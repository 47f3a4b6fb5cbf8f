/*
 * Moves a CharacterController from the horizontal and vertical axes relative to the object's
 * facing, with jumps and constant gravity.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	public float speed;
	public float jumpSpeed;
	public float gravity;

	private Vector3 moveDirection;

	public move()
	{
	speed = 5;
	jumpSpeed = 8;
	gravity = 20;
	moveDirection = Vector3.zero;
	}
	void Update()
	{
	CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
	if (controller.isGrounded)
	{
	moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
	moveDirection = transform.TransformDirection(moveDirection);
	moveDirection *= speed;
	if (Input.GetButton("Jump"))
	moveDirection.y = jumpSpeed;
	}
	// Gravity applies even when grounded, so the controller keeps pressing down; steering only
	// changes while grounded.
	moveDirection.y -= gravity * Time.deltaTime;
	controller.Move(moveDirection * Time.deltaTime);
	}
}

/*
 * Moves a CharacterController from input axes and applies its own gravity.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class bl_Movement : MonoBehaviour {
	
public float speed = 6.0f;
public float jumpSpeed = 8.0f;
public float gravity = 20.0f;

private Vector3 moveDirection = Vector3.zero;
     void Update() {
        CharacterController controller = GetComponent<CharacterController>();
        // Steering and jumping happen only on the ground; in the air the last grounded horizontal
        // velocity is kept.
        if (controller.isGrounded) {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            // Turns the input from local to world space, so "forward" follows the object's facing.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
                moveDirection.y = jumpSpeed;
 
        }
        // Gravity is subtracted every frame. At 20 and a 0.02 s frame, vertical speed drops by
        // 0.4, so a jump at 8 peaks after about 0.4 s.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

}

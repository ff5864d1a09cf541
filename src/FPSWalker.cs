/*
 * Moves a CharacterController from input each physics step, with steering and jumping only while
 * grounded and gravity always pulling down.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class FPSWalker : MonoBehaviour
{
    public float speed;
    public float jumpSpeed;
    public float gravity;
    private Vector3 moveDirection;
    private bool grounded;
    public FPSWalker()
    {
        speed = 6;
        jumpSpeed = 8;
        gravity = 20;
        moveDirection = Vector3.zero;
    }
    public virtual void FixedUpdate()
    {
        // Input is read only on the ground, so in the air the last horizontal velocity carries on
        // unchanged.
        if (grounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
                moveDirection.y = jumpSpeed;
        }
        // Gravity lowers the vertical speed every step, e.g. 20 × 0.02 s = 0.4 less per step at a
        // 50 Hz physics rate.
        moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
        // The grounded state for the next step comes from whether this move hit something below.
        grounded = (flags & CollisionFlags.CollidedBelow) != 0;
    }
    public virtual void Main()
    {
    }
}

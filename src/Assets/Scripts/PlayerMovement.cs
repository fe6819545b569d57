/*
 * Moves the Rigidbody2D from input the same way Movement does. It also feeds the input to the
 * animator twice, under plain and "palyaco"-prefixed parameter names.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public  float moveSpeed = 5f;
    public  Rigidbody2D rb;
    public  Animator animator;

    Vector2 movement;

    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        //Pozisyonun horizontalinin sıfırdan büyük olması sağ tarafa dönerken,
		//sıfırdan küçük olması sola tarafa yöneldiğini belirtmekte 									
        animator.SetFloat("Horizontal",movement.x);
        animator.SetFloat("Vertical",movement.y);
        // sqrMagnitude is 0 when idle, 1 on one axis and 2 on a diagonal, so Speed separates
        // moving from idle without a square root.
        animator.SetFloat("Speed",movement.sqrMagnitude);

         animator.SetFloat("palyacoHorizontal",movement.x);
        animator.SetFloat("palyacoVertical",movement.y);
        animator.SetFloat("palyacoSpeed",movement.sqrMagnitude);

    }

    void FixedUpdate()
    {
        rb.MovePosition(rb.position + movement.normalized * moveSpeed * Time.fixedDeltaTime);
    }
}

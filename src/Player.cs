/*
 * Moves a 2D player by horizontal input, mirrors it to face the way it moves, jumps on a button
 * press, and reloads the scene on touching a kill-tagged object.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour
{
    private bool isFacingRight = true;
    private Rigidbody2D rb;
    public float moveSpeed = 10f;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        // The press is read in Update because GetButtonDown only reports the frame it happened,
        // while velocity is set in FixedUpdate with physics.
        if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            Jump();
        }
    }

    private void FixedUpdate()
    {
        Run();
    }

    public void Run()
    {
        float Move = CrossPlatformInputManager.GetAxis("Horizontal");
        // Only x is replaced, so gravity and the jump impulse keep shaping the vertical speed.
        rb.velocity = new Vector2(Move * moveSpeed, rb.velocity.y);

        if (Move > 0 && !isFacingRight)
        {
            Flip();
        }
        if (Move < 0 && isFacingRight)
        {
            Flip();
        }
    }

    void Flip()
    {
        isFacingRight = !isFacingRight;
        Vector3 scale = transform.localScale;
        // Negating the x scale mirrors the object and everything under it.
        scale.x *= -1;
        transform.localScale = scale;
    }

    private void Jump()
    {
        rb.AddForce(transform.up * 5f, ForceMode2D.Impulse);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "kill")
        {
            ReloadLevel();
        }
    }

    private void ReloadLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}

/*
 * Drives the first player's rigidbody from the Horizontal1 axis and makes it face the way it
 * moves. Pressing W jumps after a 0.05 s delay if the downward ray from groundCheck hit ground.
 * Colliding with objects of one tag destroys them, and each frame the script feeds velocity and
 * grounding into the Animator.
 */
using UnityEngine;

public class PlayerController1 : MonoBehaviour
{
    public GameObject player1;

    protected Rigidbody2D rb1;

    public Animator anim;

    [Header("Animation Bool")]

    private bool Move;

    [Header("速度相关")]
    public float moveSpeed = 0.5f;
    public float jumpForce = 1f;

    [Header("地面墙面判定")]
    [SerializeField] protected Transform groundCheck; // 地面检测点
    [SerializeField] protected float groundCheckDistance; // 地面检测距离
    [SerializeField] protected Transform wallCheck;   // 墙面检测点
    [SerializeField] protected float wallCheckDistance; // 墙面检测距离
    [SerializeField] protected LayerMask whatIsGround; // 地面
    public bool isGrounded { get; private set; }


    private int facingDir = 1;
    protected bool facingRight = true;


    void Start()
    {
        anim = GetComponentInChildren<Animator>();

        // The rigidbody comes from player1, not necessarily this object, so player1 must be
        // assigned before Start runs.
        rb1 = player1.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        isGrounded = IsGroundDetected();

        float xinput = Input.GetAxisRaw("Horizontal1"); // 获取水平输入
        float yinput = Input.GetAxisRaw("Vertical1"); // 获取垂直输入

        // Horizontal speed is replaced every frame while vertical speed is kept, so gravity and
        // jumps still apply.
        rb1.velocity = new Vector2(xinput * moveSpeed, rb1.velocity.y);

        if (Input.GetKeyDown(KeyCode.W))
        {
            // Invoke finds PerformAction by its name, so renaming that method silently stops W
            // from jumping.
            Invoke("PerformAction", 0.05f);
        }

        FlipController(xinput);
        AnimationControllers();

    }
        void PerformAction()
        {
            Jump();
        }
        


    public void Jump()
    {

        if (isGrounded)
        {
            rb1.velocity = new Vector2(rb1.velocity.x, jumpForce);
        }
        // In the air, a W press zeroes horizontal speed, and the next Update sets it again from
        // input.
        if (!isGrounded)
        {
            rb1.velocity = new Vector2(0, rb1.velocity.y);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {   
        if (collision.gameObject.CompareTag ("可破坏物品"))
        {
            Destroy(collision.gameObject);
        }
    }




    public void DisableRigidbodyComponent(Rigidbody2D rb1)
    {
        rb1.isKinematic = true;
    }

    public void AnimationControllers()
    {
        //设置yVelocity为玩家的速度.y
        anim.SetFloat("yVelocity1", rb1.velocity.y);

        //设置Move为速度不等于0，从而进入跑步状态
        bool isMove = rb1.velocity.x != 0;
        anim.SetBool("Move", isMove);

        //检查isGrounded状态
        anim.SetBool("IsGrounded", isGrounded);



    }

    public void SetVelocity(float xInput1, float yInput1)
    {
        rb1.velocity = new Vector2(xInput1, yInput1);
        FlipController(xInput1);
    }


    public virtual bool IsGroundDetected() //地面检测
    {
        return Physics2D.Raycast(groundCheck.position, Vector2.down, groundCheckDistance,whatIsGround);
    }

    protected virtual void OnDrawGizmos() //检测线
    {
        Gizmos.DrawLine(groundCheck.position, new Vector3(groundCheck.position.x, groundCheck.position.y - groundCheckDistance));
    }

    public virtual void Flip() // 翻转
    {
        // facingDir alternates between 1 and -1, while the 180° Y rotation mirrors player1's whole
        // transform.
        facingDir = facingDir * -1;
        facingRight = !facingRight;
        rb1.transform.Rotate(0, 180, 0);
    }

    public virtual void FlipController(float xInput1) // 翻转控制
    {
        // Zero input leaves facing unchanged, so the player keeps its last direction after
        // stopping.
        if (xInput1 > 0 && !facingRight)
        {
            Flip();
        }
        else if (xInput1 < 0 && facingRight)
        {
            Flip();
        }
    }
    
}

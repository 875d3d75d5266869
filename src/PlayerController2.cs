/*
 * Controls the second player with the Horizontal2 axis, up-arrow jumps, a jump counter that allows
 * a second jump in the air, and climbing. Grounding comes from a downward ray each Update and from
 * touching Ground-tagged objects, and the isGrounded setter resets jumpCount on landing. Entering
 * the trigger tag checked in OnTriggerEnter2D turns off gravity and sets Climb, which PlayerSwap
 * also reads.
 */
using UnityEngine;

public class PlayerController2 : MonoBehaviour
{
    public GameObject player2;

    protected Rigidbody2D rb2;

    public Animator anim;

    [Header("Animation Bool")]

    private bool Move;

    public bool Climb;

    [Header("速度相关")]
    public float moveSpeed = 0.5f;
    public float jumpForce = 1f;

    [Header("跳跃相关")]
    public bool canDoubleJump = true;
    private bool _isGrounded = false;

    public int jumpCount;

    [Header("地面墙面判定")]
    [SerializeField] protected Transform groundCheck; // 地面检测点
    [SerializeField] protected float groundCheckDistance; // 地面检测距离
    [SerializeField] protected Transform objectCheck;   // 物体检测点
    [SerializeField] protected float objectCheckDistance; // 物体检测距离
    [SerializeField] protected LayerMask whatIsGround; // 地面
    public bool isGrounded
    {
        get
        {
            return _isGrounded;
        }
        // Resets jumpCount only on the change from airborne to grounded, not every grounded frame,
        // and not while still rising from a jump over the floor.
        private set
        {
            // 如果此时值位true，但是之前你在跳跃的时候实际上是false,也就是你是从空中落下，同时按下跳跃的话，就会把跳跃次数重置空
            if (!_isGrounded)
            {
                // 如果现在的人物位于地面时，跳跃次数归零
                if (value && rb2.velocity.y <= 0)
                {
                    // For example, falling onto the floor at velocity.y = -4 after two jumps takes
                    // jumpCount from 2 to 0.
                    jumpCount = 0;
                }

            }
            _isGrounded = value;
        }
    }

    private int facingDir = 1;
    protected bool facingRight = true;

    void Start()
    {
        anim = GetComponentInChildren<Animator>();

        rb2 = player2.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        isGrounded = IsGroundDetected();
        IsObjectDetected();

        float xinput = Input.GetAxisRaw("Horizontal2"); // 获取水平输入
        float yinput = Input.GetAxisRaw("Vertical2"); // 获取垂直输入

        rb2.velocity = new Vector2(xinput * moveSpeed, rb2.velocity.y);

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // 如果人物在地面或者有跳跃空气墙（其实就是二段跳），就可以进行跳跃
            if (rb2.velocity.y == 0 || (canDoubleJump && jumpCount < 2))
            {
                // Trace: on the floor jumpCount is 0, so the first press makes it 1 and jumps. A
                // press in the air makes it 2 and jumps again. A third airborne press with nonzero
                // velocity.y fails the jumpCount < 2 test.
                jumpCount++;

                if (jumpCount == 1 || jumpCount == 2)
                {
                    if (Climb == false)
                    {
                        //只在第一次按下时起跳（避免按一下然后长按上下移动出bug）
                        isGrounded = false;
                        // Clearing isGrounded here arms the setter, so the next grounded
                        // assignment with non-positive velocity.y counts as a landing.
                        rb2.velocity = new Vector2(rb2.velocity.x, jumpForce);
                    }
                }
                else if (jumpCount > 2)
                {
                    // Reached only through the velocity.y == 0 path when jumpCount was already 2
                    // or more. This press resets the counter without jumping.
                    jumpCount = 0;
                }
            }
        }

        

        FlipController(xinput);
        AnimationControllers();

        if (Input.GetKey(KeyCode.UpArrow) && Climb == true)
        {
        // Climbing moves the transform directly at 2.5 units per second, about 0.042 units per
        // frame at 60 fps, without going through the rigidbody.
        transform.position = Vector3.up * 2.5f * Time.deltaTime + transform.position;
        }
        if (Input.GetKey(KeyCode.DownArrow) && Climb == true)
        {
        transform.position = Vector3.down * 2.5f * Time.deltaTime + transform.position;
        }

      
        
    }

    public void AnimationControllers()
    {
        //设置yVelocity为玩家的速度.y
        anim.SetFloat("yVelocity2", rb2.velocity.y);

        //设置Move为速度不等于0，从而进入跑步状态
        bool isMove = rb2.velocity.x != 0;
        anim.SetBool("Move", isMove);

        //检查isGrounded状态
        anim.SetBool("IsGrounded", isGrounded);

        //检查Climb状态
        anim.SetBool("Climb", Climb);



    }
    

    public void DisableRigidbodyComponent(Rigidbody2D rb2)
    {
        rb2.isKinematic = true;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {   
        if (collision.gameObject.CompareTag ("Ground"))
        {
            // Touching a Ground-tagged collider restores both jumps immediately, independent of
            // the ray check.
            isGrounded = true;
            jumpCount = 0;
            canDoubleJump = true;
        }
        
    }


    public void SetVelocity(float xInput2, float yInput2)
    {
        rb2.velocity = new Vector2(xInput2, yInput2);
        FlipController(xInput2);
    }


    public virtual bool IsGroundDetected() //地面检测
    {
        return Physics2D.Raycast(groundCheck.position, Vector2.down, groundCheckDistance,whatIsGround);
    }

    public virtual bool IsObjectDetected() //物体检测
    {
        return Physics2D.Raycast(objectCheck.position, Vector2.right * facingDir, objectCheckDistance,whatIsGround);
    }

    protected virtual void OnDrawGizmos() //检测线
    {
        Gizmos.DrawLine(groundCheck.position, new Vector3(groundCheck.position.x, groundCheck.position.y - groundCheckDistance));
        Gizmos.DrawLine(objectCheck.position, new Vector3(objectCheck.position.x + objectCheckDistance, objectCheck.position.y));
    }

    public virtual void Flip() // 翻转
    {
        facingDir = facingDir * -1;
        facingRight = !facingRight;
        rb2.transform.Rotate(0, 180, 0);
    }

    public virtual void FlipController(float xInput2) // 翻转控制
    {
        if (xInput2 > 0 && !facingRight)
        {
            Flip();
        }
        else if (xInput2 < 0 && facingRight)
        {
            Flip();
        }
    }

    //梯子
    void OnTriggerEnter2D(Collider2D other)
    {
        // Every trigger entered zeroes vertical speed, not only ones with the checked tag.
        rb2.velocity = new Vector2(rb2.velocity.x, 0.0f);
        if (other.CompareTag("梯子") == true)
        {
            rb2.gravityScale = 0;
            Climb = true;
            anim.SetBool("Climb",true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "梯子")
        {
            // Leaving sets gravity to a fixed 3.5 rather than the value it had before entering.
            rb2.gravityScale = 3.5f;
            anim.SetBool("Climb",false);
            Climb = false;
            rb2.velocity = new Vector2(rb2.velocity.x, 0.0f);
        }
    }
}

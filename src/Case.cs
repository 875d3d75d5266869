/*
 * Keeps a pushable box frozen as a static body until a Player1-tagged object collides with it,
 * which makes it dynamic so physics can move it. When any contact ends, the box becomes dynamic if
 * the departing collider is one of the two linked objects or if the last downward ray found no
 * ground. Otherwise a departing Player1 turns it static again.
 */
using UnityEngine;

public class Case : MonoBehaviour
{
    public float pushSpeed = 5f; // 可以在Inspector中调整推动速度

    public GameObject box; // 引用矩形盒子

    public Rigidbody2D Rb;

    public Collider2D case1;

    public GameObject otherObject1; // 另一个物品的GameObject
    private Collider2D otherObjectCollider1; // 另一个物品的Collider
    public GameObject otherObject2; // 另一个物品的GameObject
    private Collider2D otherObjectCollider2; // 另一个物品的Collider

    [Header("地面检测设置")]
    [SerializeField] protected Transform groundCheck; // 地面检测点
    [SerializeField] protected float groundCheckDistance; // 地面检测距离
    [SerializeField] protected LayerMask whatIsGround; // 地面

    public bool isGrounded { get; private set; }

    void Start()
    {
        // The box starts static, so nothing can shove it before a Player1 contact.
        Rb.bodyType = RigidbodyType2D.Static;

        // 初始化另一个物品的Collider
        if (otherObject1 != null)
        {
            otherObjectCollider1 = otherObject1.GetComponent<Collider2D>();
        }
        if (otherObject2 != null)
        {
            otherObjectCollider2 = otherObject2.GetComponent<Collider2D>();
        }
    }

    void Update()
    {
        // Cached each frame because OnCollisionExit2D reads isGrounded instead of casting its own
        // ray.
        isGrounded = IsGroundDetected();
    }

    public virtual bool IsGroundDetected() //地面检测
    {
        return Physics2D.Raycast(groundCheck.position, Vector2.down, groundCheckDistance, whatIsGround);
    }

    protected virtual void OnDrawGizmos() //检测线
    {
        Gizmos.DrawLine(groundCheck.position, new Vector3(groundCheck.position.x, groundCheck.position.y - groundCheckDistance, 0f));
    }

    void OnCollisionEnter2D(Collision2D collision)
    {   
        if (collision.gameObject.CompareTag ("Player1"))
        {
            Rb.bodyType = RigidbodyType2D.Dynamic;
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        // 检查碰撞的物体是否是玩家
        if (collision.gameObject.CompareTag("Player1"))
        {
            // 将盒子设为静态类型
            Rb.bodyType = RigidbodyType2D.Static;
            
        }

        // 检查碰撞的物体是否是另一个物品
        if ((otherObjectCollider1 != null && collision.collider == otherObjectCollider1)
        || (otherObjectCollider2 != null && collision.collider == otherObjectCollider2))
        {
            // 将盒子设为动态类型
            Rb.bodyType = RigidbodyType2D.Dynamic;
        }

        // 如果盒子不在地面上，则设为动态类型
        else if (!isGrounded)
        {
            // Reached when the ended contact was not a linked object. If the last ray found no
            // ground, this overrides the static state set for a leaving Player1, so the box can
            // drop.
            Rb.bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

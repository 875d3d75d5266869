/*
 * Works with Lift2 as a pair of linked platforms. Each script owns one trigger flag, which is set
 * while a Player1- or Box-tagged collider is inside its trigger. When only this trigger is
 * occupied, Update moves lift1 toward moveDistance1 and lift2 toward moveDistance2, and both
 * values are read as absolute world heights. When both or neither trigger is occupied, lift1
 * returns to its starting height.
 */
using UnityEngine;

public class Lift1 : MonoBehaviour
{
    public GameObject lift1;
    public GameObject lift2;
    private float originalYPosition1;

    public float moveDistance1 = -3f;
    public float moveDistance2 = 3f;
    public float moveSpeed1 = 0.5f; // unit/s
    public float moveSpeed2 = 0.5f;

    public bool isPlayerInTrigger1 = false;

    private Lift2 otherLift;

    void Start()
    {
        originalYPosition1 = lift1.transform.position.y;
        // Takes the first Lift2 found, whose isPlayerInTrigger2 flag Update tests every frame.
        otherLift = FindObjectOfType<Lift2>();
    }

    public void LowerLift1()
    {
        // With the defaults, lift1 heads to world y = -3 and moves at most 0.5 × deltaTime per
        // frame, which is about 0.0083 units at 60 fps.
        float newYPosition1 = Mathf.MoveTowards(lift1.transform.position.y, moveDistance1, moveSpeed1 * Time.deltaTime);
        lift1.transform.position = new Vector3(lift1.transform.position.x, newYPosition1, lift1.transform.position.z);
        Debug.Log("1");
    }

    public void RaiseLift2()
    {
        float newYPosition2 = Mathf.MoveTowards(lift2.transform.position.y, moveDistance2, moveSpeed2 * Time.deltaTime);
        lift2.transform.position = new Vector3(lift2.transform.position.x, newYPosition2, lift2.transform.position.z);
        Debug.Log("4");
    }

    public void ReturnLift1()
    {
        float newYPosition1 = Mathf.MoveTowards(lift1.transform.position.y, originalYPosition1, moveSpeed2 * Time.deltaTime);
        lift1.transform.position = new Vector3(lift1.transform.position.x, newYPosition1, lift1.transform.position.z);
    }   


    public void Update() {
        //如果两个trigger都有且只有一个被触发，则执行上升
        if(isPlayerInTrigger1 && !otherLift.isPlayerInTrigger2){
        LowerLift1();
        RaiseLift2();
        }
        // Because && binds tighter than ||, this reads as neither trigger occupied or both
        // occupied.
        if(!isPlayerInTrigger1 && !otherLift.isPlayerInTrigger2
            || otherLift.isPlayerInTrigger2 && isPlayerInTrigger1){
            ReturnLift1();
        }
    }
            
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // 检查碰撞体的标签是否为"Player1"或"Box"
        if (collision.CompareTag("Player1") || collision.CompareTag("Box"))
        {
            isPlayerInTrigger1 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // 检查碰撞体的标签是否为"Player1"或"Box"
        if (collision.CompareTag("Player1") || collision.CompareTag("Box"))
        {
            isPlayerInTrigger1 = false;
        }
    }
}

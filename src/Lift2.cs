/*
 * Mirrors Lift1 for the second trigger. While only this trigger holds a Player1- or Box-tagged
 * collider, it moves lift1 toward moveDistance2 and lift2 toward moveDistance1, both read as
 * absolute world heights. When both or neither trigger is occupied, it returns lift2 to the height
 * recorded at Start. Lift1 handles the opposite case, so at most one script moves the platforms
 * away from rest in a frame.
 */
using UnityEngine;

public class Lift2 : MonoBehaviour
{
    public GameObject lift1;
    public GameObject lift2;

    private Lift1 otherLift;
    
    public float moveDistance1 = -3f;
    public float moveDistance2 = 3f;
    public float moveSpeed1 = 0.5f; // unit/s
    public float moveSpeed2 = 0.5f;

    private float originalYPosition2;

    public bool isPlayerInTrigger2 = false;

    void Start()
    {
        originalYPosition2 = lift2.transform.position.y;
        // Takes the first Lift1 found, which supplies the isPlayerInTrigger1 flag tested in
        // Update.
        otherLift = FindObjectOfType<Lift1>();
    }

    public void RaiseLift1()
    {
        float newYPosition1 = Mathf.MoveTowards(lift1.transform.position.y, moveDistance2, moveSpeed2 * Time.deltaTime);
        lift1.transform.position = new Vector3(lift1.transform.position.x, newYPosition1, lift1.transform.position.z);
    }

    public void LowerLift2()
    {
        float newYPosition2 = Mathf.MoveTowards(lift2.transform.position.y, moveDistance1, moveSpeed1 * Time.deltaTime);
        lift2.transform.position = new Vector3(lift2.transform.position.x, newYPosition2, lift2.transform.position.z);
    }

    public void ReturnLift2()
    {
        float newYPosition2 = Mathf.MoveTowards(lift2.transform.position.y, originalYPosition2, moveSpeed2 * Time.deltaTime);
        lift2.transform.position = new Vector3(lift2.transform.position.x, newYPosition2, lift2.transform.position.z);
    }


    public void Update() {
        if(isPlayerInTrigger2 && !otherLift.isPlayerInTrigger1){
        RaiseLift1();
        LowerLift2();
        }

        // Grouped as neither occupied or both occupied, because && binds before ||.
        if(!isPlayerInTrigger2 && !otherLift.isPlayerInTrigger1
            || otherLift.isPlayerInTrigger1 && isPlayerInTrigger2){
            ReturnLift2();
        }
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // 检查碰撞体的标签是否为"Player1"或"Box"
        if (collision.CompareTag("Player1") || collision.CompareTag("Box"))
        {
            isPlayerInTrigger2 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // 检查碰撞体的标签是否为"Player1"或"Box"
        if (collision.CompareTag("Player1") || collision.CompareTag("Box"))
        {
            isPlayerInTrigger2 = false;
        }
    }
}

/*
 * Slides objectToMove toward targetYPosition at moveSpeed units per second while both buttons
 * report pressed. The button classes never clear their flags, so once both are set the door keeps
 * moving until it reaches the target.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public float targetYPosition = 10f;
    public float moveSpeed = 1f;
    public GameObject objectToMove;
    public Button1 button1;
    public Button2 button2;

    private float originalYPosition;
    
    void Start()
    {
        originalYPosition = objectToMove.transform.position.y;
    }

    void Update()
    {
        if(button1.isButtonInTrigger1 && button2.isButtonInTrigger2){

            float newYPosition = Mathf.MoveTowards(objectToMove.transform.position.y, targetYPosition, moveSpeed * Time.deltaTime);
            
            objectToMove.transform.position = new Vector3(objectToMove.transform.position.x, newYPosition, objectToMove.transform.position.z);
        
        }
    }
}

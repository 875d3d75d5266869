/*
 * A Player- or Player1-tagged collider entering the trigger sets the zone flag and raises the died
 * event. After that, checkdeath hides this object, while Die hides it whenever it is called.
 */
using UnityEngine;
using UnityEngine.Events;

public class death : MonoBehaviour
{
    [SerializeField] public UnityEvent died;
    
    public Collider2D specialZone;

    private bool isInsideSpecialZone = false;
    
    public void checkdeath(){
        if(isInsideSpecialZone){
            Die();
        }
    }
    


    public void Die()
    {
        // 停止显示
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Player1"))
        {
            isInsideSpecialZone = true;
            died.Invoke();
        }
    }

}

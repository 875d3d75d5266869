/*
 * Moves this object up by riseSpeed units per second each frame, once the linked openwater zone
 * flag is set.
 */
using UnityEngine;

public class BigWater : MonoBehaviour
{
    public float riseSpeed = 1f;
    
    [SerializeField] private openwater openWaterScript;

    void Start()
    {
        
    }

    void Update()
    {
        if(openWaterScript != null && openWaterScript.isInsideSpecialZone){
            water();
        }
    }

    public void water(){
        
        transform.position += new Vector3(0f, riseSpeed * Time.deltaTime, 0f);
    }

}

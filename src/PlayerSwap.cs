/*
 * While G or L is held, swaps the world positions of player1 and player2, at most once every 0.5
 * seconds. No swap happens while the PlayerController2 found on this object or its children is
 * climbing.
 */
using UnityEngine;

public class PlayerSwap : MonoBehaviour
{
    public Transform player1;
    public PlayerController2 playerController2; 
    public Transform player2;

    private float swapCooldown = 0.5f;
    private float lastSwapTime = 0;

    void Start()
    {
        // Start overwrites any inspector value for this field.
        playerController2 = GetComponentInChildren<PlayerController2>();
    }

    void Update()
    {
        // 检查是否按下了交换键
        if (Input.GetKey(KeyCode.G) || Input.GetKey(KeyCode.L))
        {
            if (playerController2.Climb == false)
            {
                // 检查当前时间是否已经超过了上一次交换的时间加上冷却时间
                if (Time.time - lastSwapTime >= swapCooldown)
                {
                    SwapPositions();
                    // 更新上一次交换的时间
                    lastSwapTime = Time.time;
                }
            }
        }
    }

    void SwapPositions()
    {
        // 存储两个玩家的位置
        Vector3 tempPosition = player1.position;
        
        // 交换位置
        player1.position = player2.position;
        player2.position = tempPosition;
    }
}

/*
 * Pauses scaled game time with a timeScale of 0, and resume restores normal speed.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public void stop()
    {
        Time.timeScale = 0;
    }
    public void resume()
    {
        Time.timeScale = 1;
    }
}

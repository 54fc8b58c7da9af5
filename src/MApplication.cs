/*
 * Mirrors the last OnApplicationPause value in pause, and Awake publishes the newest component as
 * instance.
 */
using UnityEngine;

public class MApplication : MonoBehaviour
{
    public static MApplication instance;

    public bool pause;

    private void Awake()
    {
        instance = this;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        pause = pauseStatus;
    }
}

using UnityEngine;

/// <summary>
/// The aiming line from the launch point.
/// </summary>
public class BHLineDrawer : MonoBehaviour
{
    public Vector3 lastMousePos;
    public static Vector3[] waypoints = new Vector3[2];

    public void DisableLineOnThrow()
    {
        gameObject.SetActive(false);
    }
}

using UnityEngine;

public class BHSquareScript : MonoBehaviour
{
    // The ball this square holds, null when it is empty.
    public BHBall Busy;
}

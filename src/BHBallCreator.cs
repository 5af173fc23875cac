/*
 * A component holding three public float values and no methods.
 */
using UnityEngine;

public class BHBallCreator : MonoBehaviour
{
    public float lineY;
    public float targetYAddAmount;
    public float targetPosMinAmount;
}

/*
 * Stop forwards to the back-button handler of BHManageAnimation on the same object.
 */
using UnityEngine;

public class BHPreTutorial : MonoBehaviour
{

    public void Stop()
    {
        GetComponent<BHManageAnimation>().OnBackButtonPress();
    }
}

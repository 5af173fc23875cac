using UnityEngine;
using UnityEngine.UI;

public class BHScrollTextParent : MonoBehaviour
{
    // The text scrollbar of each tutorial page.
    public Scrollbar[] pageScrollbars;

    public void ResetPagePosition()
    {
        for (int i = 0; i < pageScrollbars.Length; i++)
        {
            // A vertical scrollbar is at the top at 1.
            pageScrollbars[i].value = 1f;
        }
    }
}

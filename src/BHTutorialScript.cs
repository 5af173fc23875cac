/*
 * Pages a tutorial by animating a horizontal scrollbar between evenly spaced values. It wraps from
 * the last page to the first and back, and both buttons stay disabled while a move runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class BHTutorialScript: MonoBehaviour
{
    public int numberOfPages = 3;
    public Scrollbar horizontalScroll;
    public Button prevButton;
    public Button nextButton;

    private float scrollDelta;
    private float initialPageScroll;
    private float currPageScroll;
    private float targetPageScroll;

    public void OnTutorialPrevButtonClick()
    {
        // With 3 pages the step is 0.5, so the pages sit at 0, 0.5 and 1. This math needs at least
        // two pages.
        float scrollStep = 1f / (numberOfPages - 1);
        initialPageScroll = horizontalScroll.value;
        targetPageScroll = GetLoopValue(horizontalScroll.value - scrollStep);
        scrollDelta = 0;
        StartCoroutine(ScrollPage());
    }

    public void OnTutorialNextButtonClick()
    {
        float scrollStep = 1f / (numberOfPages - 1);
        initialPageScroll = horizontalScroll.value;
        targetPageScroll = GetLoopValue(horizontalScroll.value + scrollStep);
        scrollDelta = 0;
        StartCoroutine(ScrollPage());
    }

    private IEnumerator ScrollPage()
    {
        prevButton.interactable = false;
        nextButton.interactable = false;

        while (scrollDelta < 1)
        {
            // scrollDelta reaches 1 after about 0.2 seconds, and the assignment after the loop
            // lands exactly on the target.
            scrollDelta += Time.deltaTime * 5;
            currPageScroll = Mathf.Lerp(initialPageScroll, targetPageScroll, scrollDelta);
            horizontalScroll.value = currPageScroll;
            yield return new WaitForEndOfFrame();
        }
        horizontalScroll.value = targetPageScroll;

        GetComponent<BHScrollTextParent>().ResetPagePosition();

        prevButton.interactable = true;
        nextButton.interactable = true;
        yield break;
    }

    private float GetLoopValue(float currValue)
    {
        // The value wraps only when it goes more than half a step outside the range. With 3 pages,
        // Prev from 0 gives -0.5, which is below -0.25, so it becomes 1.
        if (currValue < 0f - (1f/(numberOfPages - 1) / 2))
        {
            currValue = 1f;
        }
        if (currValue > 1f + (1f/(numberOfPages - 1) / 2))
        {
            currValue = 0;
        }
        return currValue;
    }
}

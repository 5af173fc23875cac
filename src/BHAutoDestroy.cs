/*
 * Each enable schedules destroying the object after sec seconds; Hide only deactivates it.
 */
using UnityEngine;
// GameObject が有効になった時、指定時間後にObjectを破棄する
public class BHAutoDestroy : MonoBehaviour {

    public float sec = 1;

    private void OnEnable()
    {
        Destroy(this.gameObject, sec);
    }

    private void Hide()
    {
        this.gameObject.SetActive(false);
    }

}

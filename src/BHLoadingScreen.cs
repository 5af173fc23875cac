using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BHLoadingScreen : MonoBehaviour
{
    public static BHLoadingScreen Instance;

    // False while a scene is loading; a freshly loaded scene is done loading.
    public bool hasDoneLoadingScene = true;

    void Awake()
    {
        Instance = this;
    }

    public void LoadSceneAsync(string sceneName)
    {
        hasDoneLoadingScene = false;
        BHManageMenu.Instance.Loading.SetActive(true);
        StartCoroutine(LoadScene(sceneName));
    }

    IEnumerator LoadScene(string sceneName)
    {
        yield return SceneManager.LoadSceneAsync(sceneName);
        hasDoneLoadingScene = true;
    }
}

/*
 * Keeps its GameObject alive across scene loads and listens for each load; when IsStable is false,
 * the object is destroyed as soon as the next scene finishes loading.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/*
 * 切记：游戏中初次启动的地方，挂载StableObject脚本的GameObject要放置到其他脚本前面执行(默认执行的是在进入Unity时选中的场景)。
 *      由于在Awake中，执行此脚本优先于其他GameObject，所以，在其他GameObject中的脚本中使用Instantiate生成StableObject时，
 *      其他中Awake时执行Instantiate。那么会出现问题。Instantiate失效
 */

public class StableObject : MonoBehaviour
{
    public bool IsStable = true;

    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelLoadCompleted;
    }

    private void OnDestroy()
    {
        // Unsubscribing here stops a destroyed object's handler from being called on later loads.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelLoadCompleted;
    }

    private void OnLevelLoadCompleted(Scene scene, LoadSceneMode mode)
    {
        if (IsStable == false)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Downloads an image from a URL and shows it as a sprite on this object's Image. Setting URL to a
 * new non-empty value stops any running download and starts another on a coroutine run by GameApp.
 * The texture and sprite this component creates are destroyed when replaced and in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI下载图片
/// </summary>
public class XDownloadTexture : MonoBehaviour
{
    /// <summary>
    /// 设置图片链接
    /// </summary>
    public string URL
    {
        set
        {
            if (string.IsNullOrEmpty(value)) { return; }
            // Setting the same URL again does not reload it.
            if (url == value) { return; }

            url = value;

            if (_coroutine != null)
            {
                // Stopping the old download keeps a slower earlier response from replacing the new
                // image.
                GameApp.ExitCoroutine(_coroutine);
            }

            _coroutine = GameApp.EnterCoroutine(DownLoad());
        }
    }

    /// <summary>
    /// 图片链接
    /// </summary>
    private string url;

    /// <summary>
    /// 下载协程
    /// </summary>
    private Coroutine _coroutine;

    Image Img = null;

    Texture texture;
    Sprite sprite;

    void Awake()
    {
        Img = GetComponent<Image>();
    }

    /// <summary>
    /// 协程下载图片
    /// </summary>
    /// <returns></returns>
    IEnumerator DownLoad()
    {
        if (string.IsNullOrEmpty(url)) { yield break; }

        WWW www = new WWW(url);

        yield return www;

        // On an error the Image keeps its previous sprite.
        if (string.IsNullOrEmpty(www.error) && www.isDone)
        {
            if (texture != null) {
                Destroy(texture);
            }
            texture = ((www.texture));
            if (sprite != null) {
                Destroy(sprite);
            }
            // The sprite covers the whole texture with its pivot at the centre.
            sprite = (Sprite.Create((Texture2D)texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
            Img.sprite = sprite;
        }

        //释放内存
        www.Dispose();
        //WWW可以手动释放掉内存（AssetBundle释放的方法类似）
        www = null;
        // Cleared so a later URL change or OnDestroy does not stop a coroutine that has already
        // ended.
        _coroutine = null;
    }

    private void OnDestroy()
    {
        if (texture != null)
        {
            Destroy(texture);
        }
        if (sprite != null)
        {
            Destroy(sprite);
        }
        if (_coroutine != null)
        {
            GameApp.ExitCoroutine(_coroutine);
        }
    }
}

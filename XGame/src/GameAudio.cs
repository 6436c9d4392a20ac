/*
 * Plays audio clips through pooled player objects, tracks the players still sounding in each
 * channel, and keeps per-channel volume levels stored in PlayerPrefs. Play loads the clip, takes a
 * player from the pool, parents it under this singleton, wires the player's end event back to
 * OnPlayEnd and registers it by channel. When the player finishes, OnPlayEnd unregisters it and
 * returns it to the pool. Volumes are kept as integers and applied to sources divided by ten, so a
 * stored 5 becomes 0.5. The static calls that reach Instance rely on this component's Awake having
 * run first.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Add this component on scene root object
/// 在场景中将它作为根节点放置
/// </summary>
public class GameAudio : MonoBehaviour
{
    static GameAudio Instance = null;

    /// <summary>
    /// Static, so it outlives the scene object; it is filled lazily by LoadSetting, and Play and
    /// the volume setters read it directly.
    /// </summary>
    static Dictionary<GameAudioChannel, int> m_AudioVolume = new Dictionary<GameAudioChannel, int>();

    /// <summary>
    /// Prefab to instance
    /// 音频播放预设
    /// </summary>
    public GameObject CAudioPlayer;

    /// <summary>
    /// Holds the players that are sounding, grouped by channel: a player joins its list in Play and
    /// leaves it through OnPlayEnd when it ends.
    /// </summary>
    Dictionary<GameAudioChannel, List<XAudioPlayer>> m_AllAudios = new Dictionary<GameAudioChannel, List<XAudioPlayer>>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        foreach (var item in m_AllAudios)
        {
            item.Value.Clear();
        }
        m_AllAudios.Clear();
        m_AllAudios = null;
        Instance = null;
    }

    void CachePlayer(XAudioPlayer player)
    {
        List<XAudioPlayer> list;
        if (!m_AllAudios.TryGetValue(player.Channel, out list))
        {
            list = new List<XAudioPlayer>();
            m_AllAudios[player.Channel] = list;
        }
        list.Add(player);
    }

    void RemovePlayer(XAudioPlayer player)
    {
        List<XAudioPlayer> list;
        if (m_AllAudios.TryGetValue(player.Channel, out list))
        {
            list.Remove(player);
        }
    }

    /// <summary>
    /// Added as a listener in Play, so it runs whenever a player ends; the player leaves tracking
    /// before its object goes back to the pool.
    /// </summary>
    void OnPlayEnd(XAudioPlayer player)
    {
        RemovePlayer(player);
        SG.ResourceManager.ReturnObjectToPool(player.gameObject);
    }

    public static int GetVolume(GameAudioChannel channel)
    {
        // LoadSetting fills every channel at once, so an empty table means nothing has been loaded
        // yet; after that, every channel lookup finds an entry.
        if (m_AudioVolume.Count == 0)
        {
            LoadSetting();
        }
        return m_AudioVolume[channel];
    }

    public static void LoadSetting()
    {
        XCSharp.TraverseEnum<GameAudioChannel>(t =>
        {
            // A key with no stored value yields 5, which Play turns into a source volume of 0.5.
            m_AudioVolume[t] = PlayerPrefs.GetInt(CommonSettings.GetPlayerPrefsKey(t.ToString()), 5);// 默认值5
        });
    }

    public static void SaveSetting()
    {
        XCSharp.TraverseEnum<GameAudioChannel>(t =>
        {
            PlayerPrefs.SetInt(CommonSettings.GetPlayerPrefsKey(t.ToString()), m_AudioVolume[t]);
            PlayerPrefs.Save();
        });
    }

    public static void StopAudioByChannel(GameAudioChannel channel)
    {
        List<XAudioPlayer> list;
        if (Instance == null || !Instance.m_AllAudios.TryGetValue(channel, out list))
        {
            return;
        }
        // Each EndPlay call invokes the player's end listeners, which include OnPlayEnd, so
        // list[0] is removed and the list shrinks on every pass.
        while (list.Count > 0)
        {
            list[0].EndPlay();
        }
    }
    
    public static void StopAllAudio()
    {
        StopAudioByChannel(GameAudioChannel.Music);
        StopAudioByChannel(GameAudioChannel.Sound);
    }

    public static void ChangeAudioChannelVolume(GameAudioChannel channel, int volume)
    {
        m_AudioVolume[channel] = volume;
        List<XAudioPlayer> list;
        if (!Instance.m_AllAudios.TryGetValue(channel, out list))
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            // Stored as an integer and applied in tenths, so a volume of 7 sets 0.7 on every
            // sounding player in the channel.
            list[i].Volume = volume / 10.0f;
        }
    }

    public static XAudioPlayer Play(string audioName, GameAudioChannel channel = GameAudioChannel.Sound, float delay = 0.0f, int loop = 1, UnityAction<XAudioPlayer> onPlayEnd = null)
    {
        AudioClip audioclip = GameApp.Asset.Load<AudioClip>("Audio/" + audioName);
        if (audioclip == null)
        {
            XDebug.Log("Can not find Audio with name:" + audioName);
            return null;
        }

        GameObject go = SG.ResourceManager.Instance.GetObjectFromPool("AudioPlayer", Instance.CAudioPlayer, true, 2);
        if (go != null)
        {
            go.transform.SetParent(Instance.transform, false);
            XAudioPlayer source = go.GetComponent<XAudioPlayer>();
            // Added before the caller's callback, so unregistering and pooling have already
            // happened when that callback runs.
            source.OnPlayEnd.AddListener(Instance.OnPlayEnd);
            if (onPlayEnd != null)
            {
                source.OnPlayEnd.AddListener(onPlayEnd);
            }
            source.Play(audioclip, delay, channel, loop);
            // Set after Play, so the new player picks up the channel's stored level, for example 5
            // giving 0.5.
            source.Volume = m_AudioVolume[channel] / 10.0f;
            Instance.CachePlayer(source);
            return source;
        }
        else
        {
            return null;
        }
    }

    public static XAudioPlayer Play(int id, GameAudioChannel channel = GameAudioChannel.Sound, float delay = 0.0f, int loop = 1, UnityAction<XAudioPlayer> onPlayEnd = null)
    {
        // Looks up the audio config row by id and forwards its resource name to the string
        // overload with the same options.
        D_Audio row = D_Audio.Find(id);
        if (row == null)
        {
            XDebug.LogWarning("Can not find audio config in id:" + id);
            return null;
        }
        return Play(row.Resourse, channel, delay, loop, onPlayEnd);
    }
}

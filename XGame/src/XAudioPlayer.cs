/*
 * Wraps an AudioSource to play a clip a set number of times and to raise OnPlayEnd once, when it
 * finishes or is stopped. Play stores the pass count and starts the source, and Update counts
 * finished passes and restarts the clip until none remain. A negative count uses the source's own
 * looping, and Update ignores it, so such a player ends only through EndPlay. EndPlay invokes the
 * end listeners and then clears them, so a reused instance starts with none.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

[RequireComponent(typeof(AudioSource))]
public class XAudioPlayer : MonoBehaviour
{
    [Serializable]
    public class XAudioPlayerEvent : UnityEvent<XAudioPlayer>
    {
    }

    GameAudioChannel m_Channel;
    AudioSource m_AudioSource;
    bool m_Started;
    /// <summary>
    /// Passes still to play; a negative value means endless looping.
    /// </summary>
    int m_loop;

    XAudioPlayerEvent m_onPlayEnd = new XAudioPlayerEvent();

    public GameAudioChannel Channel
    {
        get
        {
            return m_Channel;
        }
        set
        {
            m_Channel = value;
        }
    }

    public AudioSource Source
    {
        get
        {
            return m_AudioSource;
        }
    }

    public XAudioPlayerEvent OnPlayEnd
    {
        get
        {
            return m_onPlayEnd;
        }
        set
        {
            m_onPlayEnd = value;
        }
    }

    void Awake()
    {
        m_AudioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // For example, with loop 2 the first pass ends and m_loop drops to 1, so the clip replays;
        // when the second ends it drops to 0 and EndPlay runs.
        if (m_Started && m_loop > 0)
        {
            if (m_AudioSource == null || !m_AudioSource.isPlaying)
            {
                m_Started = false;
            }

            if (!m_Started)
            {
                --m_loop;
            }

            if (m_loop == 0)
            {
                EndPlay();
            }
            else if (!m_Started)
            {
                // Passes are left: the clip plays again.
                m_AudioSource.PlayDelayed(0f);
                m_Started = true;
            }
        }
    }

    public void EndPlay()
    {
        if (m_AudioSource != null)
        {
            m_AudioSource.Stop();
            m_AudioSource.clip = null;
        }

        if (OnPlayEnd != null)
        {
            OnPlayEnd.Invoke(this);
        }

        if (OnPlayEnd != null)
        {
            // Clearing after the invoke lets the listeners run once, and a pooled instance then
            // gets its listeners again from the next Play.
            OnPlayEnd.RemoveAllListeners();
        }

        m_Started = false;
        m_loop = 0;
    }

    public void Play(AudioClip audioclip, float delay, GameAudioChannel channel, int loop = 1)
    {
        // A missing clip or zero passes ends at once, so the end listeners still fire.
        if (audioclip == null || loop == 0)
        {
            EndPlay();
            return;
        }

        m_loop = loop;

        m_AudioSource.clip = audioclip;
        m_AudioSource.playOnAwake = false;
        m_AudioSource.mute = false;
        m_AudioSource.PlayDelayed(delay);
        // Only negative counts use the source's own looping; positive counts are repeated by
        // Update.
        m_AudioSource.loop = loop < 0;
        m_Channel = channel;
        m_Started = true;
    }

    public float Volume
    {
        get
        {
            return m_AudioSource.volume;
        }
        set
        {
            m_AudioSource.volume = value;
        }
    }
}

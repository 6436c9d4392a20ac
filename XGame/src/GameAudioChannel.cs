/// <summary>
/// Volume channels of GameAudio; each name is also its PlayerPrefs key.
/// </summary>
public enum GameAudioChannel
{
    Music,
    Sound,
}

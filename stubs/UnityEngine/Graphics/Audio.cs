// Engine stand-in (Unity): AudioSource and AudioClip; playing only sets isPlaying (for the clip's length).
namespace UnityEngine {

public partial class AudioClip : Object {
    public float length { get; set; }
}

public partial class AudioSource : Behaviour {
    float playedFor;
    public AudioClip clip { get; set; }
    public float volume { get; set; } = 1f;
    public float pitch { get; set; } = 1f;
    public bool isPlaying { get; private set; }
    public int playCount { get; private set; }     // host/test: how many times Play/PlayOneShot ran
    public AudioClip lastPlayed { get; private set; }

    public void Play() { isPlaying = true; playedFor = 0f; playCount++; lastPlayed = clip; }
    public void PlayOneShot(AudioClip clip) { isPlaying = true; playedFor = 0f; playCount++; lastPlayed = clip; }

    void Update() {
        if (!isPlaying) return;
        var c = lastPlayed;
        if (c == null || c.length <= 0f) return;
        playedFor += Time.deltaTime * System.Math.Abs(pitch);
        if (playedFor >= c.length) isPlaying = false;
    }
}
}

// Engine stand-in (Unity): WWW, a real HTTP GET (HttpClient) started when it is made; a coroutine waits on it while !isDone.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
public partial class WWW : CustomYieldInstruction {
    static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(30) };
    readonly Task task;
    byte[] data;
    string err;
    Texture2D tex;

    public string url { get; }

    public WWW(string url) {
        this.url = url;
        task = Fetch(url);
    }

    async Task Fetch(string address) {
        try {
            using var resp = await client.GetAsync(address).ConfigureAwait(false);
            var body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            data = body;
        } catch (System.Exception e) {
            err = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message;
            data = new byte[0];
        }
    }

    public bool isDone => task.IsCompleted;
    public override bool keepWaiting => !isDone;
    public string error { get { Wait(); return err; } }
    public string text { get { Wait(); return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); } }
    public Texture2D texture {
        get {
            Wait();
            if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(data); }
            return tex;
        }
    }

    // reading a result before the request ended blocks until it ends, as in Unity
    void Wait() { if (!task.IsCompleted) task.Wait(); }
}
}

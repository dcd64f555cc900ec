/*
 * Runs a small HTTP server on the loopback address in a background task for the Promo banner.
 * Scenes.PromoServer must be set before Game.Start so the banner fetches from it. Wait advances
 * real time and game time together until the banner settles. The second test points at a port that
 * was opened and closed again, so nothing answers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests
{
    // A promo server on 127.0.0.1: the config at /promo.txt, a 320x100 PNG header at /promo.png.
    static string Serve()
    {
        // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint for the
        // URL.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 1, 64, 0, 0, 0, 100 };
        Task.Run(() =>
        {
            // Exactly two connections are accepted, one for the config and one for the picture,
            // then the listener stops; a later request would not connect.
            for (int i = 0; i < 2; i++)
                using (TcpClient c = server.AcceptTcpClient())
                using (NetworkStream s = c.GetStream())
                {
                    var r = new StreamReader(s);
                    string head = r.ReadLine();
                    // The request headers are read up to the blank line and discarded.
                    while (r.ReadLine() != "") { }
                    byte[] body = head.Contains("/promo.png") ? png : Encoding.UTF8.GetBytes("1###" + url + "store###" + url.Substring(7) + "promo.png###admob###0");
                    // Content-Length and Connection: close let the client read exactly the body
                    // and then see the stream end.
                    s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    s.Write(body);
                }
            server.Stop();
        });
        return url;
    }

    // The fetch runs in real time, the frames faster: wait as a user would until the banner has its answer.
    static RawImage Wait(Driver d, Func<Promo, bool> done)
    {
        Promo p = GameObject.Find("Promo").GetComponent<Promo>();
        // Runs at most 100 rounds of 50 ms real sleep plus 0.1 s of game time, about 5 s of real
        // time. It returns the image even if done never held, leaving the verdict to the
        // assertion.
        for (int i = 0; i < 100 && !done(p); i++) { Thread.Sleep(50); d.Do("wait 0.1"); }
        return p.GetComponent<RawImage>();
    }

    [Fact]
    public void Banner_reads_its_config_shows_the_picture_and_a_tap_opens_the_store()
    {
        string url = Scenes.PromoServer = Serve();
        Driver d = Game.Start("Promo");
        // The served picture's width, 320, replaces the default texture's.
        Assert.Equal(320, Wait(d, p => p.GetComponent<RawImage>().texture.name != "DefaultPromoPic").texture.width);
        Assert.Contains("OpenURL: " + url + "store", Game.Printed(d, "click Promo"));
    }

    [Fact]
    public void With_the_server_down_the_default_picture_stays_and_a_tap_opens_the_default_store()
    {
        // Starting and then stopping a listener yields a loopback port where nothing listens.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        Scenes.PromoServer = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
        closed.Stop();
        Driver d = Game.Start("Promo");
        Assert.Equal("DefaultPromoPic", Wait(d, p => !p.hasNetwork).texture.name);
        Assert.Contains("OpenURL: market://details?id=com.example.game", Game.Printed(d, "click Promo"));
    }
}

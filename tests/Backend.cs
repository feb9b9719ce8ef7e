using System;
using System.IO;
using UnityEngine;
using Xunit;

// WWW_SERVER is one setting for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A test's own backend replacement, seeded with one video and two image ads, and a new scene.</summary>
public abstract class Backend : IDisposable
{
    protected readonly AdsServer Server;
    protected readonly Scene Scene = new Scene();

    protected Backend()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, new[]
        {
            "video|Name:Clip|DESC:Video ad|URL:https://cdn.example/clip.mp4|EnableAds:1|APPURL:https://store.example/clip|APPBUNDLE:com.example.clip|Clicks:5|Installs:2",
            "image|Name:Banner|DESC:Image ad|URL:https://cdn.example/banner.png|EnableAds:0|APPURL:https://store.example/banner|APPBUNDLE:com.example.banner|Clicks:7|Installs:3",
            "image|Name:Poster|DESC:Second image|URL:https://cdn.example/poster.png|EnableAds:1|APPURL:https://store.example/poster|APPBUNDLE:com.example.poster|Clicks:4|Installs:1",
        });
        Server = new AdsServer(file);
        File.Delete(file);
        Environment.SetEnvironmentVariable("WWW_SERVER", Server.BaseUrl);
    }

    public void Dispose() { Server.Dispose(); }

    // The record the backend holds under id, as its edit page gives it.
    protected static string Record(string page, int id)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", id);
        return new WWW("https://ads-admin.example/" + page, form).text;
    }
}

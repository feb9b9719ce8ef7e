// Stand-in for the ads backend (the PHP pages on ads-backend.example and ads-admin.example): a small
// replacement that keeps the video and image ads in memory and answers on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public sealed class AdsServer : IDisposable
{
    class Ad
    {
        public int Id, Clicks, Installs;
        public string Fields;

        public override string ToString() { return "id:" + Id + "|" + Fields; }
    }

    readonly Dictionary<string, List<Ad>> tables = new Dictionary<string, List<Ad>> { ["video"] = new List<Ad>(), ["image"] = new List<Ad>() };
    readonly Dictionary<string, int> lastId = new Dictionary<string, int> { ["video"] = 0, ["image"] = 0 };
    readonly HttpListener listener = new HttpListener();

    // Starts with the records of the data file: one a line, "video|" or "image|", the fields, then "|Clicks:N|Installs:N".
    public AdsServer(string dataFile)
    {
        foreach (string line in File.ReadAllLines(dataFile))
        {
            string[] parts = line.Split('|');
            Add(parts[0], string.Join("|", parts, 1, 6), Count(parts[7]), Count(parts[8]));
        }
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add(BaseUrl + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string BaseUrl { get; }

    public IEnumerable<int> Ids(string kind) { return tables[kind].Select(ad => ad.Id).ToList(); }

    public void Dispose() { listener.Close(); }

    static int Count(string field) { return int.Parse(field.Substring(field.IndexOf(':') + 1)); }

    void Add(string kind, string fields, int clicks, int installs)
    {
        tables[kind].Add(new Ad { Id = ++lastId[kind], Fields = fields, Clicks = clicks, Installs = installs });
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return; // closed by Dispose
            }
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string answer = Answer(context.Request.Url.Segments.Last(), HttpUtility.ParseQueryString(body));
            if (answer == null) context.Response.StatusCode = 404;
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    string Answer(string page, NameValueCollection form)
    {
        switch (page)
        {
            case "Videos_InsertData.php": return Insert("video", form);
            case "Images_Data_Insert.php": return Insert("image", form);
            case "GetTotalImagesCount.php": return tables["image"].Count.ToString();
            case "Images_Data_View.php": return string.Join(";", tables["image"]);
            case "Videos_Data_Edit_View.php": return Find("video", form["ID"])?.ToString() ?? "";
            case "Images_Data_Edit_View.php": return Find("image", form["ID"])?.ToString() ?? "";
            case "Videos_Data_Delete_View.php": return Delete("video", form["ID"]);
            case "Image_Data_Delete_View.php": return Delete("image", form["ID"]);
            case "AdsClick_View.php": return Find("video", form["ADID"])?.Clicks.ToString() ?? "";
            case "AdsClickImages_View.php": return Find("image", form["ADID"])?.Clicks.ToString() ?? "";
            case "AdsClick_Installs.php": return Find("video", form["ADID"])?.Installs.ToString() ?? "";
            case "AdsClickImages_Installs.php": return Find("image", form["ADID"])?.Installs.ToString() ?? "";
            default: return null;
        }
    }

    string Insert(string kind, NameValueCollection form)
    {
        Add(kind, "Name:" + form["Name"] + "|DESC:" + form["Description"] + "|URL:" + form["URL"] + "|EnableAds:" + form["ENABLE"]
            + "|APPURL:" + form["APPURL"] + "|APPBUNDLE:" + form["APPBUNDLE"], 0, 0);
        return "Record added";
    }

    Ad Find(string kind, string id) { return tables[kind].Find(ad => ad.Id.ToString() == id); }

    string Delete(string kind, string id)
    {
        return tables[kind].Remove(Find(kind, id)) ? "Record deleted" : "No record " + id;
    }
}

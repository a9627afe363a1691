// Stand-in for the shop (billing) server: answers InitTxn and FinalizeTxn on 127.0.0.1, on a port of
// its own. Purchases are unpaid unless a test's own call sets paid.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public static class ShopServer
{
    public static bool paid;

    // Starts the server and returns its address, for GlobalVar.shopurl.
    public static string Start()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string url = "http://127.0.0.1:" + port;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url + "/");
        listener.Start();
        Task.Run(() => Serve(listener));
        return url;
    }

    static async Task Serve(HttpListener listener)
    {
        while (true)
        {
            HttpListenerContext ctx = await listener.GetContextAsync();
            string path = ctx.Request.Url.AbsolutePath;
            string orderid = HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd())["orderid"];
            if (path == "/InitTxn/V0002/" || path == "/FinalizeTxn/V0001/")
            {
                byte[] body = Encoding.UTF8.GetBytes("{\"response\":{\"result\":\"" + (paid ? "OK" : "Failure")
                    + "\",\"params\":{\"orderid\":\"" + orderid + "\"}}}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
            }
            else ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }
    }
}

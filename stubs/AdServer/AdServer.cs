// Stand-in for the advert server, which is not rebuilt here: it serves the files of one folder over
// HTTP on this machine and answers whatever host a request names, so that requests for ads.example
// reach it when the HTTP proxy setting points at it.
using System;
using System.IO;
using System.Net;
using System.Threading;

public static class AdServer
{
	/// <summary>
	/// Arguments: the folder (else the shipped Adverts/) and the port (else 8085).
	/// </summary>
	public static void Main(string[] args)
	{
		Serve(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Adverts"), args.Length > 1 ? int.Parse(args[1]) : 8085);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Listens at once and answers on a background thread: a path's last part names the file.
	/// </summary>
	public static void Serve(string folder, int port)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				var context = listener.GetContext();
				var file = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
				if (File.Exists(file))
				{
					context.Response.OutputStream.Write(File.ReadAllBytes(file));
				}
				else
				{
					context.Response.StatusCode = 404;
				}
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}

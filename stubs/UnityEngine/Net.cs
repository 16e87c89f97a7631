// Stand-in for UnityEngine.WWW and Ping: real requests and pings, made in the background.
// WWW.Redirect maps a URL prefix to another (a setting that points the game's content host at this machine).
// Ping reaches this machine only (a loopback address); any other address is not sent, and is never done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		/// <summary>URL prefixes the player fetches from elsewhere, e.g. the content host → a local folder or server.</summary>
		public static readonly Dictionary<string, string> Redirect = new Dictionary<string, string>();
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> task;
		public readonly string url;
		public WWW(string url)
		{
			this.url = url;
			string target = url;
			foreach (var kv in Redirect) if (url.StartsWith(kv.Key)) target = kv.Value + url.Substring(kv.Key.Length);
			task = target.StartsWith("file://") ? ReadFile(new Uri(target).LocalPath)
				: target.StartsWith("http") ? http.GetStringAsync(target)
				: Task.FromException<string>(new InvalidOperationException("unsupported URL " + target));
		}
		// A local file is read at once, so a few frames of game time always see it loaded.
		static Task<string> ReadFile(string path)
		{
			try { return Task.FromResult(System.IO.File.ReadAllText(path)); }
			catch (Exception e) { return Task.FromException<string>(e); }
		}
		public bool isDone { get { return task.IsCompleted; } }
		public override bool keepWaiting { get { return !task.IsCompleted; } }
		public string error { get { return task.IsFaulted ? (task.Exception.InnerException?.Message ?? "error") : null; } }
		public string text { get { return task.Status == TaskStatus.RanToCompletion ? task.Result : ""; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public void Dispose() { }
		/// <summary>Blocks until the request ends (for a host or a test that cannot run frames meanwhile).</summary>
		public void Wait() { try { task.Wait(); } catch (AggregateException) { } }
	}

	public sealed class Ping
	{
		readonly Task<long> task;
		public readonly string ip;
		public Ping(string address)
		{
			ip = address;
			task = Task.Run(() =>
			{
				// Only this machine is reached: the scene table points pings at 127.0.0.1.
				if (!System.Net.IPAddress.TryParse(address, out var a) || !System.Net.IPAddress.IsLoopback(a))
				{
					Console.WriteLine("[ping] " + address + " not sent: not this machine");
					return -1L;
				}
				try
				{
					using (var p = new System.Net.NetworkInformation.Ping())
					{
						var r = p.Send(address, 2000);
						return r.Status == System.Net.NetworkInformation.IPStatus.Success ? r.RoundtripTime : -1L;
					}
				}
				catch (Exception) { return -1L; }
			});
		}
		// A ping that gets no answer never completes, as in Unity.
		public bool isDone { get { return task.IsCompleted && task.Result >= 0; } }
		public int time { get { return isDone ? (int)task.Result : -1; } }
		public void DestroyPing() { }
	}
}

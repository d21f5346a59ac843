// Part of the Unity engine stand-in: WWW, a real HTTP request (GET, or POST with form data) run in
// the background; poll isDone or yield it from a coroutine. file:// URLs read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static HttpClient s_Client = new HttpClient();

		Task m_Task;
		CancellationTokenSource m_Cancel = new CancellationTokenSource();
		byte[] m_Bytes = new byte[0];
		string m_Error;
		volatile bool m_Done;
		AssetBundle m_AssetBundle;

		public WWW(string url)
		{
			Begin(url, null, null);
		}

		public WWW(string url, WWWForm form)
		{
			Begin(url, form.data, form.headers);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			// This stub ignores the version and caches nothing, so each call starts a fresh
			// request; Unity keeps downloaded asset bundles in its cache under that version.
			return new WWW(url);
		}

		void Begin(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Task = Task.Run(() => Fetch(url, postData, headers));
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					m_Bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
				string contentType = null;
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> h in headers)
					{
						if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
							contentType = h.Value;
						else
							request.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
				}
				using (HttpResponseMessage response = await s_Client.SendAsync(request, m_Cancel.Token))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e is OperationCanceledException ? "Aborted" : e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		public bool isDone
		{
			get { return m_Done; }
		}

		public string error
		{
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Done ? m_Bytes : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		// A texture made from the downloaded image (see Texture2D.LoadImage).
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				return tex;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.LoadImage(bytes);
		}

		public AssetBundle assetBundle
		{
			get
			{
				// Any download that ended without error gives a new, empty AssetBundle here and
				// the bytes are never read; Unity builds the bundle from the downloaded data.
				if (m_AssetBundle == null && m_Done && m_Error == null)
					m_AssetBundle = new AssetBundle();
				return m_AssetBundle;
			}
		}

		public void Dispose()
		{
			if (!m_Done)
				m_Cancel.Cancel();
		}
	}
}

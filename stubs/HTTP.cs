// Stand-in for the UnityHTTP library (namespace HTTP), which no registry serves: Send does the request
// for real with System.Net.Http, the URL's user info as Basic authorization, and returns once it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace HTTP
{
	public class Headers : Dictionary<string, string> { public void Set(string name, string value) => this[name] = value; }
	public class Response { public int status; public string Text; }

	public class Request
	{
		private static readonly HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator });
		private readonly string method, url;
		public Headers headers = new Headers();
		public string Text;
		public Exception exception;
		public Response response;

		public Request(string method, string url) { this.method = method; this.url = url; }

		public Request Send()
		{
			try
			{
				Uri uri = new Uri(url);
				HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);
				if (Text != null) message.Content = new ByteArrayContent(Encoding.UTF8.GetBytes(Text));
				if (uri.UserInfo != "") message.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(Uri.UnescapeDataString(uri.UserInfo))));
				foreach (KeyValuePair<string, string> header in headers)
					if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value)) message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
				HttpResponseMessage answer = client.Send(message);
				response = new Response { status = (int)answer.StatusCode, Text = answer.Content.ReadAsStringAsync().Result };
			}
			catch (Exception e)
			{
				exception = e;
			}
			return this;
		}
	}
}

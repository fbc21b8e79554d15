// Stand-in for the game's REST server, which is not rebuilt: https on 127.0.0.1 at the port of the
// Environment/connection resource, with a self-signed certificate made at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Crosstales.Enums;
using Crosstales.Helpers;
using Crosstales.Models.V1_0;
using Crosstales.Utilities;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class RestServer
{
	public static readonly List<string> Received = new List<string>();
	private static Statistic last;

	public static void Main() => ((WebApplication)Start()).WaitForShutdown();

	public static IDisposable Start()
	{
		Configuration connection = new Configuration { DataSource = DataSource.RESOURCE, DataFormat = DataFormat.CSV, Filename = "Environment/connection" };
		connection.Load();
		string port = connection.GetValue(Crosstales.Tests.RESTClient.KEY_PORT);
		Received.Clear();
		last = null;

		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, int.Parse(port), listen => listen.UseHttps(certificate())));
		WebApplication app = builder.Build();
		app.MapPost("/log/v1.0", async (HttpContext context) => { await receive(context); return Results.StatusCode(201); });
		app.MapPost("/statistic/v1.0", async (HttpContext context) =>
		{
			string body = await receive(context);
			last = context.Request.ContentType.Contains("xml") ? XmlHelper.DeserializeFromString<Statistic>(body, false) : JsonHelper.DeserializeFromString<Statistic>(body);
			return Results.StatusCode(201);
		});
		app.MapGet("/statistic/v1.0", (HttpContext context) => last == null ? Results.NotFound() : answer(context, last));
		app.MapGet("/game/v1.0/{id}", (HttpContext context, string id) => answer(context, new Game { name = id, version = "1.0" }));
		app.Start();
		Console.WriteLine("REST server stand-in on https://127.0.0.1:" + port);
		return app;
	}

	private static async Task<string> receive(HttpContext context)
	{
		string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
		string user = Encoding.UTF8.GetString(Convert.FromBase64String(context.Request.Headers.Authorization.ToString().Substring(6))).Split(':')[0];
		string entry = context.Request.Path + " from " + user + " (" + context.Request.ContentType + "): " + body;
		Console.WriteLine(entry);
		lock (Received) Received.Add(entry);
		return body;
	}

	private static IResult answer<T>(HttpContext context, T value)
	{
		return context.Request.Headers.Accept.ToString().Contains("xml") ? Results.Text(XmlHelper.SerializeToString(value), "application/xml") : Results.Text(JsonHelper.SerializeToString(value), "application/json");
	}

	private static X509Certificate2 certificate()
	{
		CertificateRequest request = new CertificateRequest("CN=localhost", ECDsa.Create(), HashAlgorithmName.SHA256);
		return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
	}
}

/*
 * Runs the REST calls against RestServer, which is started in a using block and keeps each request
 * it receives as a string. The tests check log entries in JSON and XML, one statistic per
 * screensaver run, and the GET and POST status codes. They also check how failures are reported
 * with no server running and on a 404 answer.
 */
using System.Collections;
using System.Text.RegularExpressions;
using Crosstales.Lab.Screensaver;
using Crosstales.Tests;
using UnityEngine;
using Xunit;

public class ServerTests : SceneTest
{
	[Fact]
	public void LogEntriesArriveAsJsonAndAsXml()
	{
		using (RestServer.Start())
		{
			Program.Main(new[] { "log", "Info", "first" });
			// IsXML is static, so it is set back to false before the block ends and later tests
			// post JSON.
			LogService.IsXML = true;
			Program.Main(new[] { "log", "Info", "second" });
			LogService.IsXML = false;
		}

		Assert.Equal(2, RestServer.Received.Count);
		Assert.Contains("/log/v1.0 from screensaver (application/json): {", RestServer.Received[0]);
		Assert.Contains("\"type\":\"Info\",\"message\":\"first\"", RestServer.Received[0]);
		Assert.Contains("(application/xml): <?xml", RestServer.Received[1]);
		Assert.Contains("<message>second</message>", RestServer.Received[1]);
	}

	[Fact]
	public void ScreensaverPostsOneStatisticPerRun()
	{
		using (RestServer.Start())
		{
			Program.Main(new[] { "screensaver" });
		}

		Assert.Single(RestServer.Received);
		Assert.Contains("/statistic/v1.0 from screensaver (application/json): {\"gameId\":100007,", RestServer.Received[0]);
	}

	[Fact]
	public void RestClientGetsTheGameAndPostsAStatistic()
	{
		using (RestServer.Start())
		{
			Program.Main(new[] { "rest" });
		}

		Assert.Contains("TEST - 1.0", Output);
		Assert.Contains("GET: 200", Output);
		Assert.Contains("POST: 201", Output);
	}

	[Fact]
	public void WithoutTheServerEachCallLogsItsFailureAndEnds()
	{
		Program.Main(new[] { "log", "Info", "lost" });
		Program.Main(new[] { "rest" });

		// The log call and the rest run together report three request failures.
		Assert.Equal(3, Regex.Matches(Output, "Error: System.Net.Http.HttpRequestException").Count);
		Assert.Contains("GET: -1", Output);
	}

	[Fact]
	public void AnAnswerOutside2xxTakesTheErrorBranch()
	{
		// The coroutine is created without a server and then driven by hand with MoveNext while
		// the server runs.
		IEnumerator get = new GameObject("RESTClient").AddComponent<RESTClient>().Get();
		using (RestServer.Start())
		{
			while (get.MoveNext()) { }
		}

		Assert.Contains("Error: GET Statistic failed: 404", Output);
	}
}

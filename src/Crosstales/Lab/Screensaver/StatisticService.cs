/*
 * Gathers a snapshot of the device, engine and display into a Statistic and POSTs it to the REST
 * server's statistic endpoint as JSON or XML. NewStatistic fills every field except gameId from
 * Unity's static state. Post sets the game id, builds an HTTPS URL from NetworkConfig, sends the
 * request, and reports a failure only to the log. Context.NetworkConfig must have been loaded
 * before Post runs, because GetValue reads Entries, which only Load creates.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using Crosstales.Helpers;
using Crosstales.Models.V1_0;
using UnityEngine;

namespace Crosstales.Lab.Screensaver
{
    /// <summary>
    /// Posts the usage statistic of this device; GC starts Post once a run.
    /// </summary>
    public static class StatisticService
    {
		/// <summary>
		/// Picks both the Content-Type header and the serializer in Post; the default false sends
		/// JSON.
		/// </summary>
		public static bool IsXML = false;


		#region Constants

		private static readonly ObscuredString serviceEndpoint = "/statistic/v1.0";

		#endregion


		#region Public methods

		/// <summary>
		/// A Statistic of this device and moment; the caller sets gameId.
		/// </summary>
		public static Statistic NewStatistic()
		{
			Statistic stat = new Statistic ();

			stat.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
			stat.unityVersion = UnityEngine.Application.unityVersion;
			stat.genuine = Application.genuine;
			stat.platform = Application.platform.ToString ();
			stat.ipInternal = Network.player.ipAddress;
			stat.systemLanguage = Application.systemLanguage.ToString ();
			stat.deviceModel = SystemInfo.deviceModel;
			stat.operatingSystem = SystemInfo.operatingSystem;
			stat.processorCount = SystemInfo.processorCount;
			stat.processorType = SystemInfo.processorType;
			stat.systemMemorySize = SystemInfo.systemMemorySize;
			stat.graphicsDeviceName = SystemInfo.graphicsDeviceName;
			stat.graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
			stat.graphicsMemorySize = SystemInfo.graphicsMemorySize;
			stat.graphicsPixelFillrate = SystemInfo.graphicsPixelFillrate;
			stat.graphicsShaderLevel = SystemInfo.graphicsShaderLevel;
			stat.displayNumber = Display.displays.Length;
			stat.systemWidth = Display.main.systemWidth;
			stat.systemHeight = Display.main.systemHeight;
			stat.renderingWidth = Display.main.renderingWidth;
			stat.renderingHeight = Display.main.renderingHeight;
			stat.quality = QualitySettings.GetQualityLevel ();
			stat.supports3DTextures = SystemInfo.supports3DTextures;
			stat.supportsAccelerometer = SystemInfo.supportsAccelerometer;
			stat.supportsComputeShaders = SystemInfo.supportsComputeShaders;
			stat.supportsGyroscope = SystemInfo.supportsGyroscope;
			stat.supportsImageEffects = SystemInfo.supportsImageEffects;
			stat.supportsInstancing = SystemInfo.supportsInstancing;
			stat.supportsLocationService = SystemInfo.supportsLocationService;
			stat.supportsRenderTextures = SystemInfo.supportsRenderTextures;
			stat.supportsRenderToCubemap = SystemInfo.supportsRenderToCubemap;
			stat.supportsShadows = SystemInfo.supportsShadows;
			// SystemInfo reports stencil support as an int, so any value above zero counts as
			// true.
			stat.supportsStencil = (SystemInfo.supportsStencil > 0);
			stat.supportsVibration = SystemInfo.supportsVibration;

			LocationInfo li = Input.location.lastData;
		
			stat.latitude = li.latitude;
			stat.longitude = li.longitude;
			stat.altitude = li.altitude;
		
			// DateTime.Now is the local clock time, not UTC.
			stat.ts = System.DateTime.Now;

			return stat;
		}

		#endregion


		#region Coroutine methods

		/// <summary>
		/// Builds the URL from NetworkConfig as LogService does, and logs a failure.
		/// </summary>
		public static IEnumerator Post() {

			// Runs on the coroutine's first step. User and password become the URL's user info,
			// and the REST host is replaced by its first IPv4 address, giving
			// user:password@ip:port followed by the endpoint. A host with no IPv4 address makes
			// First throw here, before any request exists.
			string URL = "https://" + Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_AUTH_USER) + ":" + Crosstales.Helpers.Crypto.PasswordHelper.Deobfuscate(Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_AUTH_PW))
				+ "@" + Crosstales.Helpers.NetHelper.getIP(Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_URL)) + ":" + Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_PORT) + serviceEndpoint;

			Statistic stat = NewStatistic();
			stat.gameId = Constants.GAME_ID;

			HTTP.Request postRequest = new HTTP.Request("POST", URL);
			postRequest.headers.Set("Content-Type", IsXML ? "application/xml" : "application/json");
			postRequest.Text = IsXML ? XmlHelper.SerializeToString(stat) : JsonHelper.SerializeToString(stat);

			// The coroutine resumes here once Send has returned the finished request.
			yield return postRequest.Send();

			// When exception is set there is no response to read. Otherwise any status outside 200
			// to 299 is logged: 201 passes, 404 is logged.
			if (postRequest.exception != null) {
				Debug.LogError(postRequest.exception);
			} else if (postRequest.response.status < 200 || postRequest.response.status >= 300) {
				Debug.LogError("POST Statistic failed: " + postRequest.response.status);
			}
		}

		#endregion
    }
}

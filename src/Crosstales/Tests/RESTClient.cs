/*
 * Test component for the REST service. Awake loads the connection settings from a CSV resource,
 * tries out the Localizer and builds an authenticated base URL. Start then runs GetGame and Post
 * side by side, and OnGUI shows the last HTTP status each one recorded.
 */
using UnityEngine;
using System.Collections;
using System;

using Crosstales.Models.V1_0;

using CodeStage.AntiCheat.ObscuredTypes;
using Crosstales.Helpers;

namespace Crosstales.Tests
{
	public class RESTClient : MonoBehaviour
	{
		#region Constants

		/// <summary>
		/// Keys looked up in the connection configuration loaded in Awake.
		/// </summary>
		public const string KEY_URL = "url";
		public const string KEY_PORT = "port";
		public const string KEY_AUTH_USER = "auth.user";
		public const string KEY_AUTH_PW = "auth.pw";

		#endregion


		#region Variables

		/// <summary>
		/// True selects XML for the Accept and Content-Type headers and for parsing responses;
		/// false selects JSON.
		/// </summary>
		private bool isXML = true;
		/// <summary>
		/// Number of statistics Post sends, one after another.
		/// </summary>
		private int posts = 1;
		/// <summary>
		/// Stays at -1 until a response arrives. A transport exception leaves it at -1, so OnGUI
		/// then still shows -1.
		/// </summary>
		private int getStatus = -1;
		private int postStatus = -1;

		private bool isPolicyFetched = false;

		/// <summary>
		/// Set in Awake. The coroutines are started from Start, which runs after Awake, so the URL
		/// is ready when they first use it.
		/// </summary>
		private ObscuredString URL;

		#endregion


		#region MonoBehaviour methods

		void Awake ()
		{
			Crosstales.Utilities.Configuration config = new Crosstales.Utilities.Configuration ();
			config.DataSource = Enums.DataSource.RESOURCE;
			config.DataFormat = Enums.DataFormat.CSV;
			config.Filename = "Environment/connection";
			config.Obfuscated = true;
			config.Load ();

			Debug.Log (config.GetValue(KEY_AUTH_USER));


			Crosstales.Utilities.Localizer localizer = new Crosstales.Utilities.Localizer ();
			localizer.Load ();

			// Logs the "hi" text three times: in the Localizer's starting language, after
			// switching to English, and for French, passed per call without changing the current
			// language.
			Debug.Log (localizer.GetText ("hi"));
			localizer.CurrentLanguage = SystemLanguage.English;
			Debug.Log (localizer.GetText ("hi"));
			Debug.Log (localizer.GetText ("hi", SystemLanguage.French));


			URL = "https://" + config.GetValue(KEY_AUTH_USER) + ":" + Crosstales.Helpers.Crypto.PasswordHelper.Deobfuscate(config.GetValue(KEY_AUTH_PW))
				 + "@" + Crosstales.Helpers.NetHelper.getIP(config.GetValue(KEY_URL)) + ":" + config.GetValue(KEY_PORT);
		}

		void Start ()
		{
			StartCoroutine (GetGame ());
			StartCoroutine (Post ());
		}

		/// <summary>
		/// Fetches the game record named TEST and logs its name and version when the status is in
		/// the 2xx range.
		/// </summary>
		public IEnumerator GetGame ()
		{
			HTTP.Request request = new HTTP.Request ("GET", URL + "/game/v1.0/TEST");

			if (isXML) {
				request.headers.Set ("Accept", "application/xml");
			} else {
				request.headers.Set ("Accept", "application/json");
			}

			yield return request.Send ();

			if (request.exception != null) {
				Debug.LogError (request.exception);
			} else {            // Success
				HTTP.Response response = request.response;
				getStatus = response.status;

				if (getStatus < 200 || getStatus >= 300) {  // Error
					Debug.LogError ("GET Game failed: " + getStatus);
				} else {
					Game st;

					if (isXML) {
						st = Crosstales.Helpers.XmlHelper.DeserializeFromString<Game> (response.Text, false);
					} else {
						st = Crosstales.Helpers.JsonHelper.DeserializeFromString<Game> (response.Text);
					}

					Debug.Log (st.name + " - " + st.version);
				}
			}
		}

		/// <summary>
		/// Start does not launch this; it shares getStatus with GetGame.
		/// </summary>
		public IEnumerator Get ()
		{
			HTTP.Request request = new HTTP.Request ("GET", URL + "/statistic/v1.0");

			if (isXML) {
				request.headers.Set ("Accept", "application/xml");
			} else {
				request.headers.Set ("Accept", "application/json");
			}

			yield return request.Send ();

			if (request.exception != null) {
				Debug.LogError (request.exception);
			} else {            // Success
				HTTP.Response response = request.response;
				getStatus = response.status;

				if (getStatus < 200 || getStatus >= 300) {  // Error
					Debug.LogError ("GET Statistic failed: " + getStatus);
				} else {
					Statistic st;

					if (isXML) {
						st = Crosstales.Helpers.XmlHelper.DeserializeFromString<Statistic> (response.Text, false);
					} else {
						st = Crosstales.Helpers.JsonHelper.DeserializeFromString<Statistic> (response.Text);
					}

					Debug.Log (st.deviceUniqueIdentifier);
				}
			}
		}

		public IEnumerator Post ()
		{
		
			// The yield inside the loop makes each POST wait for the previous response, so the
			// requests go out strictly one at a time.
			for (int ii = 0; ii < posts; ii++) {
			
				// Builds a statistic for this device through the shared service helper, then
				// overrides its game id with 1.
				Statistic stat = Crosstales.Lab.Screensaver.StatisticService.NewStatistic ();
			
				stat.gameId = 1;
			
				HTTP.Request postRequest = new HTTP.Request ("POST", URL + "/statistic/v1.0");
			
				string data;
			
				if (isXML) {
					data = Crosstales.Helpers.XmlHelper.SerializeToString (stat);
					postRequest.headers.Set ("Content-Type", "application/xml");
				} else {
					data = Crosstales.Helpers.JsonHelper.SerializeToString (stat);
					postRequest.headers.Set ("Content-Type", "application/json");
				}
			
				// Logs the serialized body before sending, so the exact payload can be compared
				// with the server's response.
				Debug.Log(data);
			
				postRequest.Text = data;
			
				yield return postRequest.Send ();
			
				if (postRequest.exception != null) {
					Debug.LogError (postRequest.exception);
				} else {            // Success
					HTTP.Response res = postRequest.response;
					postStatus = res.status;
				
					if (postStatus < 200 || postStatus >= 300) {  // Error
						Debug.LogError ("POST Statistic failed: " + postStatus);
					}
				}
			}		
		}
		
		/// <summary>
		/// Redrawn every GUI event, so the labels update as soon as either coroutine stores a
		/// status.
		/// </summary>
		void OnGUI ()
		{
			GUI.Label (new Rect (10, 10, 200, 40), "GET: " + getStatus);
			GUI.Label (new Rect (10, 50, 200, 40), "POST: " + postStatus);
		}

		#endregion

	}
}

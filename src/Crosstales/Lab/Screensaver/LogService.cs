/*
 * Sends a log entry for this device as one HTTPS POST to the REST service's log endpoint. The
 * service address and credentials are read from Context.NetworkConfig, so Context's Awake must
 * have loaded it first. Post is a coroutine and runs only when the caller passes it to
 * StartCoroutine.
 */
using System;
using System.Collections;
using Crosstales.Lab.Screensaver;
using CodeStage.AntiCheat.ObscuredTypes;
using HTTP;
using Crosstales.Helpers;
using Crosstales.Models.V1_0;
using Crosstales.Enums;
using UnityEngine;

namespace Crosstales.Lab.Screensaver
{
    public static class LogService
    {
		public static ObscuredString URL;

		public static bool IsXML = false;


		#region Constants

		private static readonly ObscuredString serviceEndpoint = "/log/v1.0";

		#endregion


		#region Coroutine methods
		
		public static System.Collections.IEnumerator Post(string type, string message) {
			
			string URL = "https://" + Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_AUTH_USER) + ":" + Crosstales.Helpers.Crypto.PasswordHelper.Deobfuscate(Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_AUTH_PW))
				+ "@" + Crosstales.Helpers.NetHelper.getIP(Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_URL)) + ":" + Context.NetworkConfig.GetValue(Crosstales.Models.NetworkConfig.KEY_REST_PORT) + serviceEndpoint;
			
			Crosstales.Models.V1_0.Log log = new Log();
			
			log.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
			log.type = type;
			log.message = message;
			
			HTTP.Request postRequest = new HTTP.Request("POST", URL);
			
			string data;
			
			// The static IsXML switch picks both the body serializer and the matching Content-Type
			// header, so the two always agree.
			if(IsXML) {
				data = XmlHelper.SerializeToString(log);
				postRequest.headers.Set("Content-Type", "application/xml");
			} else {
				data = JsonHelper.SerializeToString(log);
				postRequest.headers.Set("Content-Type", "application/json");
			} 
			
			postRequest.Text = data;
			
			// Suspends the coroutine until the request finishes; the response fields are valid
			// only after this point.
			yield return postRequest.Send();
			
			if (postRequest.exception != null)
			{
				Debug.LogError(postRequest.exception);
			}
			else {  // Success
				HTTP.Response res = postRequest.response;
				
				// A transport exception and a status outside 200 to 299 are both only logged, and
				// nothing is retried.
				if(res.status < 200 || res.status >= 300) {   // Error
					Debug.LogError("POST Log failed: " + res.status);
				} 
			}
		}
		
		#endregion
    }
}

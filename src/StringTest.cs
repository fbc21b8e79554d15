/*
 * Reset, which the editor calls when the component is added or reset, fills PermittedLocalHosts
 * with URL prefixes for the file scheme and for loopback hosts over http and https, with and
 * without a port.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class StringTest : MonoBehaviour {
	public ObscuredString[] PermittedLocalHosts;


	#region MonoBehaviour methods

	void Reset() {
		PermittedLocalHosts = new ObscuredString[] {
			"file://",
			"http://localhost/",
			"https://localhost/",
			"http://localhost:",
			"https://localhost:",
			"http://127.0.0.1/",
			"https://127.0.0.1/",
			"http://127.0.0.1:",
			"https://127.0.0.1:"			
		};
	}

	#endregion

}

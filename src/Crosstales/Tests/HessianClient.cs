using UnityEngine;

using Crosstales.Models.V1_0;

namespace Crosstales.Tests
{
	/// <summary>
	/// Start and Update are empty, so this component does nothing at runtime.
	/// </summary>
	public class HessianClient : MonoBehaviour
	{
	   private const string URL = "http://192.168.0.33:8888/";


		// Use this for initialization
		void Start ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
	}
}

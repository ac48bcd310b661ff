/*
 * Reports an app install once: Start launches a coroutine unless the SynoTraInstalled PlayerPrefs
 * flag is 1, and the coroutine sets that flag only after an error-free request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SynoTraWorkaroundTracker : MonoBehaviour
{
	public void Start()
	{
		Debug.Log("Install tracker has started.");
		
		if(PlayerPrefs.GetInt("SynoTraInstalled") != 1)
		{
			StartCoroutine(SendInstall());
		}
		else
		{
			Debug.Log("SynoTraInstalled already set");
		}

		
	}
	
	private IEnumerator SendInstall()
	{
		WWW www = new WWW( "http://t.installs.example/p.ashx?o=1&f=pb" );
		
		yield return www;
		
		// On failure the flag stays unset, so the next Start retries the request.
		if(string.IsNullOrEmpty(www.error))
		{
			PlayerPrefs.SetInt("SynoTraInstalled", 1);
			
			Debug.Log("Installed, key has been set.");
		}
		else
		{
			Debug.Log("Error.");
		}
	}
	
	public void Update()
	{
		
	}
	
	public void Main()
	{
		
	}


}

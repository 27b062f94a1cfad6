/*
 * Each time the object is enabled, calls AquariumUI's red-dot check at once and then every 60
 * seconds; disabling the object stops the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AquaRedDotChecker : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnEnable ()
	{
		StartCoroutine(CheckRedDot());
    }

	void OnDisable ()
	{
		StopAllCoroutines();
	}
	
	IEnumerator CheckRedDot ()
	{
		while(true)
		{
			if(AquariumUI.Instance != null)
			{
				AquariumUI.Instance.CheckAquaRedDot();
			}
			
			yield return new WaitForSeconds(60);
		}
    }
}

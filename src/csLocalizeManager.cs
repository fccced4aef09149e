using System;
using UnityEngine;

public class csLocalizeManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	// Localize String.
	private static string ST(string _string) {
		return _string;
	}
}

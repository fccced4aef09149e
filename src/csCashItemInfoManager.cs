/*
 * Stores item counts and the player speed as strings in csPlayerSecure, and parses them to
 * integers only for arithmetic. GetInstance creates a GameObject with this component the first
 * time it is called and runs CustomInit on it. Awake keeps that object alive across scene loads. A
 * key that is not set reads back as an empty string, which each method treats as zero, as a
 * default, or as nothing to do.
 */
using UnityEngine;
using System.Text;

public class csCashItemInfoManager : MonoBehaviour {

	public static csCashItemInfoManager _instance = null; //인스턴스


	public csCashItemInfoManager() {
	}

	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad (this.transform.gameObject);
	}

	
	//인스턴스를 얻는다.
	public static csCashItemInfoManager GetInstance() {
		if(_instance == null) {
			GameObject go = new GameObject("CashItemInfoManager");
			go.AddComponent<csCashItemInfoManager>();
			_instance = go.GetComponent<csCashItemInfoManager> ();
			_instance.CustomInit ();
		}
		
		return _instance;
	}

	public void CustomInit() {
	}

	// Item count get.
	public string GetItemCount(string _key) {
		// An unset key is reported as "0" but nothing is written back.
		string itemCount;
		itemCount = csPlayerSecure.GetInstance().GetString(_key);
		if(itemCount == string.Empty) {
			itemCount = "0";
		}
		return itemCount;
	}

	// item count add
	public string AddItemCount(string _key, string _count) {
		string currentCount = csPlayerSecure.GetInstance().GetString(_key);
		if(currentCount == string.Empty) {
			csPlayerSecure.GetInstance().SetString(_key, _count);
			return _count;
		}
		// Both the stored and the added counts must parse as integers. For example, stored "3"
		// plus "2" stores and returns "5".
		int currentCountInt = int.Parse(currentCount);
		currentCountInt += int.Parse(_count);
		csPlayerSecure.GetInstance().SetString(_key, currentCountInt.ToString());
		return currentCountInt.ToString();
	}

	// item count sub
	public string SubItemCount(string _key, string _count) {
		string currentCount = csPlayerSecure.GetInstance().GetString(_key);
		// Subtracting from an unset key returns null and stores nothing.
		if(currentCount == string.Empty) {
			return null;
		}
		int currentCountInt = int.Parse(currentCount);
		currentCountInt -= int.Parse(_count);
		// The result is clamped at zero. For example, stored "1" minus "3" stores and returns "0".
		if(currentCountInt < 0) {
			currentCountInt = 0;
		}
		csPlayerSecure.GetInstance().SetString(_key, currentCountInt.ToString());
		return currentCountInt.ToString();
	}

	public string GetCurrentPlayerSpeed() {
		string currentPlayerSpeed = csPlayerSecure.GetInstance().GetString("CURRENT_PLAYER_SPEED");
		// On the first read the default "20" is written, so later reads find a stored value.
		if(currentPlayerSpeed == string.Empty) {
			csPlayerSecure.GetInstance().SetString("CURRENT_PLAYER_SPEED", "20");
			currentPlayerSpeed = "20";
		}
		return currentPlayerSpeed;
	}

	public void SetCurrentPlayerSpeed(string _speed) {
		csPlayerSecure.GetInstance().SetString("CURRENT_PLAYER_SPEED", _speed);
	}
}

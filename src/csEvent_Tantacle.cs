/*
 * Any 2D trigger entering this object's collider logs "DIE" and kills the player, with no check of
 * which collider entered.
 */
using UnityEngine;

public class csEvent_Tantacle : MonoBehaviour {
	public csTileController mTileController;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnTriggerEnter2D(Collider2D other)
    { 
		Debug.Log("DIE");
		mTileController.mPlayerObject.GetComponent<csCharacterController>().CharacterDie("Default", 0.5f);
    }	
}

/*
 * Per-tile component holding grid indices, a movement flag, an event flag, an optional GameObject
 * reference, a type string defaulting to "Default", and a string-keyed map of tile GameObjects
 * created fresh for each instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileInfo : MonoBehaviour
{
		public int							mTileIndexX								= 0;
		public int							mTileIndexY								= 0;
		
		public bool							mEnableMove								= true;
		public bool							mHaveEvent								= false;
		
		public GameObject					mHaveMoveItem							= null;
		public string						mTileType								= "Default";
		
		public Dictionary<string, GameObject>	mFriendTiles							= new Dictionary<string, GameObject>();

		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}

/*
 * A grid node record with X and Y indices, a parent reference, a closed flag and its own child
 * list; the constructor sets only the indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileNode
{
		public int								mIndexX										= 0;
		public int								mIndexY										= 0;
		
		public csTileNode 						mParent;
		public bool								mIsClosed									= false;
		
		public List<csTileNode>					mChildContainer								= new List<csTileNode>();
		
		public csTileNode (int _indexX, int _indexY)
		{
				mIndexX											= _indexX;
				mIndexY											= _indexY;
		}
}

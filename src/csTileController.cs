using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid of a map, on the map root. Awake indexes the tiles below it and gives each tile its
/// neighbours (mFriendTiles "UP"/"DOWN"/"LEFT"/"RIGHT", told apart by world position). GetFindPath
/// finds a shortest walk over tiles whose mEnableMove is set (A* over csTileNode).
/// </summary>
public class csTileController : MonoBehaviour {

	public GameObject mPlayerObject = null;

	private Dictionary<string, GameObject> mTileDic = new Dictionary<string, GameObject>();

	void Awake()
	{
		List<csTileInfo> tiles = new List<csTileInfo>();
		FindTiles(transform, tiles);
		for(int i = 0; i < tiles.Count; i++)
		{
			mTileDic[TileKey(tiles[i].mTileIndexX, tiles[i].mTileIndexY)] = tiles[i].gameObject;
		}

		for(int i = 0; i < tiles.Count; i++)
		{
			csTileInfo info = tiles[i];
			AddFriendTile(info, info.mTileIndexX + 1, info.mTileIndexY);
			AddFriendTile(info, info.mTileIndexX - 1, info.mTileIndexY);
			AddFriendTile(info, info.mTileIndexX, info.mTileIndexY + 1);
			AddFriendTile(info, info.mTileIndexX, info.mTileIndexY - 1);
		}
	}

	// Every csTileInfo below _parent, at any depth.
	private void FindTiles(Transform _parent, List<csTileInfo> _tiles)
	{
		for(int i = 0; i < _parent.childCount; i++)
		{
			Transform child = _parent.GetChild(i);
			csTileInfo info = child.GetComponent<csTileInfo>();
			if(info != null)
			{
				_tiles.Add(info);
			}
			FindTiles(child, _tiles);
		}
	}

	private string TileKey(int _x, int _y)
	{
		return _x.ToString() + "_" + _y.ToString();
	}

	private void AddFriendTile(csTileInfo _info, int _x, int _y)
	{
		GameObject friend = GetGameObjectIndex(_x, _y);
		if(friend == null)
		{
			return;
		}
		// The side is read from the world positions, as the player and the walkers see it.
		float dx = friend.transform.position.x - _info.transform.position.x;
		float dy = friend.transform.position.y - _info.transform.position.y;
		string direction;
		if(Mathf.Abs(dx) > Mathf.Abs(dy))
		{
			direction = dx > 0 ? "RIGHT" : "LEFT";
		}
		else
		{
			direction = dy > 0 ? "UP" : "DOWN";
		}
		_info.mFriendTiles[direction] = friend;
	}

	// Tile at index (x, y), null when the map has none.
	public GameObject GetGameObjectIndex(int _x, int _y)
	{
		GameObject tile = null;
		mTileDic.TryGetValue(TileKey(_x, _y), out tile);
		return tile;
	}

	/// <summary>
	/// Calls _onPath at once with the tiles from _startTile ([0]) to _endTile; every step after the
	/// start must be walkable now. No path gives an empty list.
	/// </summary>
	public void GetFindPath(GameObject _startTile, GameObject _endTile, System.Action<List<PathNode>> _onPath, string _requester)
	{
		List<PathNode> path = new List<PathNode>();
		csTileInfo endInfo = _endTile.GetComponent<csTileInfo>();

		Dictionary<string, csTileNode> nodes = new Dictionary<string, csTileNode>();
		Dictionary<csTileNode, int> costs = new Dictionary<csTileNode, int>();
		List<csTileNode> openList = new List<csTileNode>();

		csTileInfo startInfo = _startTile.GetComponent<csTileInfo>();
		csTileNode startNode = new csTileNode(startInfo.mTileIndexX, startInfo.mTileIndexY);
		nodes[TileKey(startNode.mIndexX, startNode.mIndexY)] = startNode;
		costs[startNode] = 0;
		openList.Add(startNode);

		csTileNode endNode = null;
		while(openList.Count > 0)
		{
			// The open node with the least cost plus distance left goes next.
			csTileNode node = openList[0];
			for(int i = 1; i < openList.Count; i++)
			{
				if(costs[openList[i]] + Distance(openList[i], endInfo) < costs[node] + Distance(node, endInfo))
				{
					node = openList[i];
				}
			}
			openList.Remove(node);
			node.mIsClosed = true;

			if(node.mIndexX == endInfo.mTileIndexX && node.mIndexY == endInfo.mTileIndexY)
			{
				endNode = node;
				break;
			}

			csTileInfo info = GetGameObjectIndex(node.mIndexX, node.mIndexY).GetComponent<csTileInfo>();
			foreach(GameObject friend in info.mFriendTiles.Values)
			{
				csTileInfo friendInfo = friend.GetComponent<csTileInfo>();
				if(!friendInfo.mEnableMove)
				{
					continue;
				}
				string key = TileKey(friendInfo.mTileIndexX, friendInfo.mTileIndexY);
				csTileNode child = null;
				if(!nodes.TryGetValue(key, out child))
				{
					child = new csTileNode(friendInfo.mTileIndexX, friendInfo.mTileIndexY);
					nodes[key] = child;
					costs[child] = costs[node] + 1;
					child.mParent = node;
					node.mChildContainer.Add(child);
					openList.Add(child);
				}
				else if(!child.mIsClosed && costs[node] + 1 < costs[child])
				{
					costs[child] = costs[node] + 1;
					child.mParent = node;
				}
			}
		}

		// Back from the end to the start.
		while(endNode != null)
		{
			PathNode step = new PathNode();
			step.mGameObject = GetGameObjectIndex(endNode.mIndexX, endNode.mIndexY);
			path.Insert(0, step);
			endNode = endNode.mParent;
		}

		_onPath(path);
	}

	private int Distance(csTileNode _node, csTileInfo _end)
	{
		return System.Math.Abs(_node.mIndexX - _end.mTileIndexX) + System.Math.Abs(_node.mIndexY - _end.mTileIndexY);
	}
}

using System;
using UnityEngine;

// 우선 NPC류는 다 움직일 수 있는 개체라고 보아도 될 듯하다.
// 손대는 사람은 오로지 현재 캐릭터를 조작하는 사람 뿐이다.(캐릭터 등이 물건을 들게됨으로써)
/// <summary>
/// csMoveableObject 기본 움직이는 NPC 오브젝트.
/// </summary>
public class csMoveableObject : MonoBehaviour {
	
	public csMapLinkedController mMapLinkedController;
	
	public Vector2 mCurrentIndex = Vector2.zero;
	public Vector2 mNextIndex = Vector2.zero;
	public Vector2 mMoveToPos = Vector2.zero;
	
	public GameObject mCurrentTile;
	public GameObject mNextTile;
	public bool mIsMoving;
	
	// 움직이는 속도.
	public float mSpeed = 1.0f;
	public string mHaveSoundString = string.Empty;
	
	void Start () {
		GameObject _playController = GameObject.Find ("PlayGameController");
		mMapLinkedController =  _playController.GetComponent<csMapLinkedController>();
	}
	
	/// <summary>
	/// Vector2.zero doubles as "no target". Tile (0,0) therefore cannot be a move destination, and
	/// while idle the position is compared against zero every frame.
	/// </summary>
	void Update () {
		if(!mMoveToPos.Equals(Vector2.zero)) {
			transform.position = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * mSpeed);
		}
		// Exact float equality holds once MoveTowards snaps onto the target. Arrival then commits
		// mNextIndex as the current index and clears the move state.
		if(this.transform.position.x == mMoveToPos.x) {
			if(this.transform.position.y == mMoveToPos.y) {
				mCurrentIndex = mNextIndex;
				mNextIndex = Vector2.zero;
				mMoveToPos = Vector2.zero;
				
				mNextTile = null;
				mIsMoving = false;
			}
		}
	}
	
	/// <summary>
	/// 이동가능한 곳으로 이동 시도. 
	/// </summary>
	/// <returns>If we can move in this direction.</returns>
	/// <param name="_direction">_new direction.</param>
	public bool TryToMovePushPosition(string _direction, float _speed = 1.0f) {
		// 미는 속도는 좀 떨어진다던지 하는 요소들 등등 해줄수 있도록 구조 확장.
		mSpeed = _speed * 0.5f;
		if(mCurrentTile == null)
		{
			return false;
		}
		// 현재 타일 인포.
		csTileInfo ctileInfo = mCurrentTile.GetComponent<csTileInfo>();
		// The direction key must exist in mFriendTiles, or the dictionary lookup throws.
		GameObject friend = ctileInfo.mFriendTiles[_direction];
		csTileInfo friendTileInfo = friend.GetComponent<csTileInfo>();
		
		// 갈 수 있는 위치이고 그 곳에 아무도 없다면.
		if(friendTileInfo.mEnableMove && friendTileInfo.mHaveMoveItem == null)
		{
			if(mHaveSoundString != string.Empty) {
				AudioController.Play(mHaveSoundString);
			}
			// 체크값 수정.
			mIsMoving = true;
			
			// Tile ownership changes at once, before the slide finishes, so another push cannot
			// claim the target tile during the animation.
			mCurrentTile = friend;
			friendTileInfo.mHaveMoveItem = this.gameObject;
			// 떠난 곳은 이제 비고.
			ctileInfo.mHaveMoveItem = null;
			mNextIndex.x = friendTileInfo.mTileIndexX;
			mNextIndex.y = friendTileInfo.mTileIndexY;
			mMoveToPos = mCurrentTile.transform.position;
			return true;
		}
		return false;
	}
}

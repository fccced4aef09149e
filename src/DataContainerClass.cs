/*
 * Plain data holders whose string fields all default to empty: a two-item combination with its
 * result, and an item's descriptive fields.
 */
using UnityEngine;

public class MixItemInfo
{
	public string mItemKey = string.Empty;
	public string mMixItemKey = string.Empty;
	public string mResultItemKey = string.Empty;
	public string mResultMessage = string.Empty;
}

public class PlayerItemInfo
{
	public string mItemKey = string.Empty;
	public string mItemName = string.Empty;
	public string mItemDesc = string.Empty;
	public string mEventType = string.Empty;
};

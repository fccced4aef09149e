using UnityEngine;

/// <summary>
/// Story flags and the inventory, kept through csPlayerSecure so they survive a restart. Flags are
/// saved under their own keys, items under "ITEM_COUNT_" and "ITEM_DISABLE_" keys.
/// </summary>
public class csGameInfoController : MonoBehaviour {

	// Flag value; string.Empty when never set.
	public string GetStringData(string _key)
	{
		return csPlayerSecure.GetInstance().GetString(_key);
	}

	public void SetStringData(string _key, string _value)
	{
		csPlayerSecure.GetInstance().SetString(_key, _value);
	}

	// Item count as a decimal string, "0" when none.
	public string ItemCount(string _item)
	{
		string count = csPlayerSecure.GetInstance().GetString("ITEM_COUNT_" + _item);
		if(count == string.Empty)
		{
			return "0";
		}
		return count;
	}

	public string AddItemCount(string _item, string _count)
	{
		int count = int.Parse(ItemCount(_item)) + int.Parse(_count);
		csPlayerSecure.GetInstance().SetString("ITEM_COUNT_" + _item, count.ToString());
		return count.ToString();
	}

	// Never goes below 0.
	public string SubItemCount(string _item, string _count)
	{
		int count = int.Parse(ItemCount(_item)) - int.Parse(_count);
		if(count < 0)
		{
			count = 0;
		}
		csPlayerSecure.GetInstance().SetString("ITEM_COUNT_" + _item, count.ToString());
		return count.ToString();
	}

	// The pickup in the world is taken; the inventory count is kept apart.
	public void SetItemDiable(string _item)
	{
		csPlayerSecure.GetInstance().SetString("ITEM_DISABLE_" + _item, "Y");
	}

	// True until SetItemDiable, also for items never mentioned.
	public bool ItemEnableGetState(string _item)
	{
		return csPlayerSecure.GetInstance().GetString("ITEM_DISABLE_" + _item) != "Y";
	}
}

using UnityEngine;


/// <summary>
/// Holds label and popup references. It shows no behaviour of its own.
/// </summary>
public class csPopupWater : csEventReceiver
{
	////////////////////////////////////////////////////////////////////////////////
	// Widget show
	/////////////////////////////////////////////////////////////////////////////////
	public UILabel				mPrevLabel;
	public UILabel				mNextLabel;
	
	// 참조할 글로벌 인스턴스
	public csCashShopSecondLayerController				mMessageControllerLayer;
	public csCashStorePopupController					mPopupController;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// OnEnable
	void OnEnable()
	{
	}
}

/*
 * Wraps GoogleIAB in-app billing behind a component singleton that survives scene loads. Creating
 * it runs CustomInit, which initialises billing with the key and queries inventory for four item
 * codes. PurchaseItem and CheckPurchaseItem each call init again before their own request, so
 * neither relies on CustomInit having run first.
 */
using UnityEngine;


public class csSolrofenInAppManager : MonoBehaviour
{
		public string mIphoneWaitItem 					= string.Empty;
		private string mAppBillKey						= "YOUR_GOOGLE_PLAY_LICENSE_KEY";				// 구글 merchant
		
		// 초기화
		public static csSolrofenInAppManager _instance				= null;
		
		private void Awake()
		{
				DontDestroyOnLoad(this.transform.gameObject);
		}
		/// <summary>
		/// Unity's null check also treats a destroyed instance as missing, so a new object is built
		/// and initialised in that case.
		/// </summary>
		public static csSolrofenInAppManager GetInstance()
		{
				if (_instance == null)
				{
						GameObject go								= new GameObject("SolrofenInAppManager");
						go.AddComponent<csSolrofenInAppManager>();
						
						_instance									= go.GetComponent<csSolrofenInAppManager>();
						_instance.CustomInit();
				}
				
				return _instance;
		}
		public void CustomInit()
		{
				mAppBillKey									= "YOUR_GOOGLE_PLAY_LICENSE_KEY";				// 구글 merchant
				GoogleIAB.init(mAppBillKey);
				
				// The same four product codes are written out again in CheckPurchaseItem, so a
				// change here needs the same change there.
				string[] id									= new string[]{"item_type_1000","item_type_2000","item_type_5000", "item_type_10000"};
				// 구글 인앱결제 아이템코드 (item_type_1000, item_type_2000, item_type_5000, item_type_10000)
				GoogleIAB.queryInventory( id );
		}
		
		// 구글, 안드로이드 인앱결제 메소드 -------------------------------------------------------------------------
		public void PurchaseItem( string _key)
		{
				mAppBillKey									= "YOUR_GOOGLE_PLAY_LICENSE_KEY";				// 구글 merchant
				GoogleIAB.init(mAppBillKey);
				
				GoogleIAB.purchaseProduct(_key);
		}
		// 애플 인앱결제  ---------------------------------------------------------------------------------------------
		public void TryIphonePurchase()
		{
		}
		
		public void CheckPurchaseItem()
		{
				mAppBillKey									= "YOUR_GOOGLE_PLAY_LICENSE_KEY";				// 구글 merchant
				GoogleIAB.init(mAppBillKey);
				
				string[] id									= new string[]{"item_type_1000","item_type_2000","item_type_5000", "item_type_10000"};
				// 구글 인앱결제 아이템코드 (item_type_1000, item_type_2000, item_type_5000, item_type_10000)
				GoogleIAB.queryInventory( id );
		}
}

using UnityEngine;

/// <summary>
/// The cash-store popup; csPopupWater only holds a reference to it.
/// </summary>
public class csCashStorePopupController : MonoBehaviour
{
}

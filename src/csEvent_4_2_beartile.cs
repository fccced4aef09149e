/*
 * Marks a bear tile as an event object with no behaviour beyond csEventObjectBase.
 */
using UnityEngine;

public class csEvent_4_2_beartile : csEventObjectBase {

	public csEvent_4_2_beartile()
		: base()
	{
	}
}

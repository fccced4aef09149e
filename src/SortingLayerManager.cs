/*
 * Two plain data records: a serializable key and order pair, and a filter whose constructor sets
 * show, allOrder and generate true and order zero.
 */
using UnityEngine;
using System;

[Serializable] 
public class LayerOrderFilter {
	public string key;
	public int order;
}
public class SortingLayerFilter
{
	public int id;
	public bool show;
	public bool allOrder;
	public int order;
	public bool generate ;
	public SortingLayerFilter() {
		show = true;
		allOrder = true;
		generate = true ;
		order = 0;
	}
}

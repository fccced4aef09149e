/*
 * Provides a component singleton created on first request on its own GameObject, kept across scene
 * loads by Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class AStarLogicManager : MonoBehaviour
{
		private static AStarLogicManager _instance		= null;
		
		private void Awake()
		{
				DontDestroyOnLoad (this.transform.gameObject);
		}
		
		/// <summary>
		/// Unity's overloaded null check also treats a destroyed instance as missing. In that case,
		/// a fresh GameObject is built, this component is added and cached, and CustomInit runs.
		/// </summary>
		public static AStarLogicManager GetInstance()
		{
				if (_instance == null)
				{
						GameObject go							= new GameObject ("AStarLogicManager");
						go.AddComponent<AStarLogicManager>();
						
						_instance								= go.GetComponent<AStarLogicManager>();
						_instance.CustomInit();
				}
				
				return _instance;
		}	
		public void CustomInit()
		{
		}
		
		void Start ()
		{
		}
		
		void Update ()
		{
		}
		
		public static List<GameObject> GetAStarLogicPositoin (List<GameObject> _container)
		{
				return null;
		}
}

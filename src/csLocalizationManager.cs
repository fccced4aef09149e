using UnityEngine;

public class csLocalizationManager : MonoBehaviour
{
		public static csLocalizationManager	_instance				= null;
		public static csLocalizationManager GetInstance()
		{
				// A plain reference test: a component made with new has no object of its own and
				// compares equal to null under Unity's rule.
				if ((object)_instance == null)
				{
						// Built once on first call, which instantiates the Texts/KO resource.
						_instance									= new csLocalizationManager();
				}
				
				return _instance;
		}		
		public string GetCurrentKorean(string _key)
		{
				// Lookup is delegated to NGUI Localization.
				return Localization.Get(_key);
		}
		private csLocalizationManager()
		{
				Object prefab												= Resources.Load("Texts/KO");
				Instantiate(prefab);
		}
				
}

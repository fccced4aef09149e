// Stand-in for Unity's MonoBehaviour: the game's scripts; Invoke and its kin run on the stand-in's clock (see Host).
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public MonoBehaviour()
		{
		}

		public void Invoke(string _methodName, float _time)
		{
			Host.AddInvoke(this, _methodName, _time, -1f);
		}

		public void InvokeRepeating(string _methodName, float _time, float _repeatRate)
		{
			Host.AddInvoke(this, _methodName, _time, _repeatRate);
		}

		public void CancelInvoke()
		{
			Host.mInvokes.RemoveAll(_i => ReferenceEquals(_i.mTarget, this));
		}

		public void CancelInvoke(string _methodName)
		{
			Host.mInvokes.RemoveAll(_i => ReferenceEquals(_i.mTarget, this) && _i.mMethod == _methodName);
		}

		public bool IsInvoking(string _methodName)
		{
			return Host.mInvokes.Exists(_i => ReferenceEquals(_i.mTarget, this) && _i.mMethod == _methodName);
		}

		public static void print(object _message)
		{
			Debug.Log(_message);
		}
	}
}

using UnityEngine;

//AnimationEvent를 받기 위해서 필요한 스크립트들과 연결시켜주는 역할을 한다
public class csAnimationReceiver : MonoBehaviour 
{
    public csEventReceiver mListener;
    public string mTag = string.Empty;
    

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Animation events call this, and it forwards mTag to the listener; without a listener the
    /// event is dropped.
    /// </summary>
    public void AnimationEventType()
    {
        if(mListener != null)
            mListener.Listener(mTag, null);
    }
}

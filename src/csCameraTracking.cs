/*
 * Moves this object toward a target each frame and eases the camera's orthographic size toward a
 * requested size. While a target change is active it steps at a fixed speed; otherwise it trails
 * the target loosely. ChangeTarget and ChangeCameraSize share one listener and tag field, so a
 * later call replaces a pending one. When a move or resize finishes with a listener set, the tag
 * goes to that listener once and both fields are cleared. Animator triggers give the shake
 * effects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class csCameraTracking : MonoBehaviour
{
    public GameObject mTargetObject;
    public GameObject mCamera;
    public Camera mTargetCamera;
    public Animator mAnimator;
    public float mSpeed = 1.0f;
    public float mSizeSpeed = 1.0f;
    public bool mIsChanging = false;
    public bool mIsSizeChanging = false;
    public csEventReceiver mListener;
    public string mTag = string.Empty;
    public float mTimeSizeOffset = 1.0f;
    public float mCurrentCameraSize = 2.0f;
    public float mMoveToSize = 2.0f;

    // Use this for initialization
    void Start()
    {
        mAnimator.SetTrigger("default");
        mTargetCamera = mCamera.GetComponent<Camera>();
        // Size easing starts from whatever size the camera has at startup.
        mCurrentCameraSize = mTargetCamera.orthographicSize;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (mTargetObject != null)
        {
            if (mIsChanging)
            {
                // MoveTowards moves at most deltaTime times speed per frame; at speed 20 and 60
                // fps that is about 0.33 units.
                Vector2 tempPos = Vector2.MoveTowards(this.transform.position, mTargetObject.transform.position, Time.deltaTime * mSpeed);
                this.transform.position = new Vector3(tempPos.x, tempPos.y, -10.0f);

                float tempDistance = Vector2.Distance(this.transform.position, mTargetObject.transform.position);

                if (tempDistance < 0.1f)
                {
                    
                    if (mListener != null)
                    {
                        // The listener and tag are copied and cleared before the call, so a
                        // listener that the callback sets is not wiped afterwards.
                        var listener = mListener;
                        var tag = mTag;
                        mTag = string.Empty;
                        mListener = null;
                        listener.Listener(tag, null);
                    }

                    mIsChanging = false;
                }
            }
            else
            {//해당 이벤트가 이루어지져야 할 타겟과 딱 붙어있게 만들 경우 타겟이 움직일대 어지럽다;; 좀처럼 가깝게만 따라가게 하자
                // Each frame closes 10 percent of the remaining gap, for example a gap of 5
                // becomes 4.5.
                Vector2 tempPos = Vector2.Lerp(this.transform.position, mTargetObject.transform.position, 0.1f);
                this.transform.position = new Vector3(tempPos.x, tempPos.y, -10.0f);
            }

            if (mIsSizeChanging)
            {//0.1f까지 가지못해도 혹시 목표치를 넘어섰을경우 올바른 길로 되돌리기 위해 절댓값으로 하기
                // Comparing magnitudes gives the same gap whether the size is above or below the
                // goal.
                float sizeGap = Mathf.Abs(Mathf.Abs(mCurrentCameraSize) - Mathf.Abs(mMoveToSize));

                if (sizeGap < 0.01f)
                {
                    if (mListener != null)
                    {
                        csEventReceiver listener = mListener;
                        string tag = mTag;
                        mTag = string.Empty;
                        mListener = null;
                        listener.Listener(tag, null);
                        mIsSizeChanging = false;
                        return;
                    }
                }
                // With t equal to deltaTime times speed, easing from 2 toward 5 at speed 2 and a
                // frame of 0.016 gives 2.096.
                mCurrentCameraSize = Mathf.Lerp(mCurrentCameraSize, mMoveToSize, Time.deltaTime * mSizeSpeed);
                mTargetCamera.orthographicSize = mCurrentCameraSize;
            }

        }
    }

    public void CameraPositionToTarget()
    {//이벤트 스킵 등에 쓰임
        // Jumps straight to the target without notifying any listener.
        this.transform.position = new Vector3(mTargetObject.transform.position.x, mTargetObject.transform.position.y, -10.0f);
    }

    public void ShakeAnimation()
    {
        mAnimator.SetTrigger("shake");
    }

    public void ShakeAnimationWeak()
    {
        mAnimator.SetTrigger("shake_weak");
    }

    public void ChangeTarget(GameObject _target, float _speed = 20.0f, csEventReceiver _listener = null, string _tag = null)
    {
        mSpeed = _speed;
        mTargetObject = _target;
        mIsChanging = true;
        mListener = _listener;
        mTag = _tag;
    }

    public void ChangeCameraSize(float _size, float _speed,csEventReceiver _listener = null, string _tag = "")
    {
        mIsSizeChanging = true;
        mMoveToSize = _size;
        mSizeSpeed = _speed;
        mListener = _listener;
        mTag = _tag;
    }

    public void SetOldMode(bool _enable)
    {
    }

}

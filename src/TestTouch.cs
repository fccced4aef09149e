using UnityEngine;

public class TestTouch : MonoBehaviour
{
    public UILabel CountLabel;
    public Camera mCamera;


    private int mHitCount;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount > 0)
        {
            int touchCount = Input.touchCount;
            
            for (int i = 0; i < touchCount; i++)
            {
                if(Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    Touch touch = Input.GetTouch(i);
                    // The touch is converted to world space before it is used as the ray origin.
                    Vector2 pos = mCamera.ScreenToWorldPoint(touch.position);

                    // A zero direction makes this a point test, returning whichever 2D collider
                    // contains the position.
                    RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
                    if (hit)
                    {
                        mHitCount++;
                    }
                }
            }
        }

        // The label is rewritten every frame, even on frames with no touches.
        CountLabel.text = mHitCount.ToString();
    }


}

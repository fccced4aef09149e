/*
 * Steps a flower through its colors each time it is used, but only while the nontruma egg can
 * still be taken. The colors form a ring: default to red, red to blue, blue to purple, and purple
 * back to red, so "default" appears only at the start. Each step fires the animator trigger named
 * after the new color and reports mIndex and that color to the tile controller.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_8_flower : csEventObjectBase 
{

    public Animator mFlowerObjectAnimator; 

    public csTileMap_6_8_Controller mTileController; 
    public int mIndex; 
    public override void CustomStart()
    {
        base.CustomStart();

        mFlowerObjectAnimator.SetTrigger("default" ); 

        mColorContainer.Add("default" ,"red"); 
        mColorContainer.Add("red" ,  "blue"); 
        mColorContainer.Add("blue" ,"purple"); 
        mColorContainer.Add("purple","red"); 
    }

    public Dictionary<string ,string> mColorContainer = new Dictionary<string, string>(); 
    public string mCurrentColor = "default"; 
    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 

        if( _tag == "ACTION" )
        {
            bool itemState = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg"); 
            if( itemState == false )
                return; 

            AudioController.Play ("sound_1_58_bright" );
            mCurrentColor  = mColorContainer[mCurrentColor];
            mTileController.ChangeFlowerColor(mIndex, mCurrentColor); 

            mFlowerObjectAnimator.SetTrigger( mCurrentColor ); 
        }
    }
}

using UnityEngine;

/// <summary>
/// Exposes a method for animation events to play the fade sound.
/// </summary>
public class csEvent_2_1_anim_sound : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayFade_In_Out()
    {
        AudioController.Play("sound_5_13_fade_in_fade_out");
    }
}

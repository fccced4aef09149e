using UnityEngine;

/// <summary>
/// Every method here has an empty body, so attaching this component changes nothing at runtime.
/// </summary>
public class csQuestEventController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Test()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

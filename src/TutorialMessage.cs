using UnityEngine;

/// <summary>
/// Added by the tutorial to the control the player must use: the first click sends functionName to
/// target, then this component removes itself.
/// </summary>
public class TutorialMessage : MonoBehaviour {
    public string functionName;
    public GameObject target;

    void OnClick () {
        target.SendMessage(functionName);
        Destroy(this);
    }
}

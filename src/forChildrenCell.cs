/*
 * When Run is set, Awake logs this object's name, and because of ExecuteInEditMode it also does so
 * in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class forChildrenCell : MonoBehaviour {
    
    public Transform field;
    public bool Run;

    void Awake () {
        if (Run) {
            Debug.Log(name);
            Transform trans = transform;

            for (int i = 0, imax = trans.childCount; i < imax; ++i) {
                for (int j = 0, jmax = trans.GetChild(i).childCount; j < jmax; ++j) {
                }  
            }
        }
    }
}

/*
 * On click, tells every active alpha and scale reset helper under this object's parent, the parent
 * included, to skip its tween reset on the next enable.
 */
using UnityEngine;

public class reseterAnimationResumePanel : MonoBehaviour {
 
	void OnClick () {
	    Transform[] childs = transform.parent.GetComponentsInChildren<Transform>();
		for (int i = 0, imax = childs.Length; i < imax; ++i) {
		    Transform child = childs[i];
		    resetTweenAlpha RTA = child.GetComponent<resetTweenAlpha>(); 
		    if (RTA != null)
		        RTA.resetOnNextEnable(false);
		    resetTweenScale RTS = child.GetComponent<resetTweenScale>(); 
		    if (RTS != null)
		        RTS.resetOnNextEnable(false);
		}    
	}
}

/*
 * Grows a target's scale by scaleVector with an NGUI TweenScale on actionScale(true), and shrinks
 * it back to the scale cached at Start on actionScale(false). isStarted blocks repeated grow calls
 * until a shrink resets it. The shrink runs at 0.32 of duration, so 0.224 s for 0.7.
 */
using UnityEngine;

public class scaleCells : MonoBehaviour {

	public Transform tweenTarget;
	public Vector3 scaleVector = new Vector3(1.2f, 1.2f, 1.2f);
	public float duration = 0.7f;	

	private Vector3 mScale;
	private bool mStarted;

	private bool isStarted;

	void Start () {
		if (!mStarted) {
			mStarted = true;
			if (tweenTarget == null) {
				tweenTarget = transform;
			}			
			mScale = tweenTarget.localScale;
		}
	}
	
	// isAction = false -> disscale
	public void actionScale(bool isAction) {
		if (!isStarted && isAction) {
			isStarted = true;

			if (!mStarted) {
				Start();
			}			
			TweenScale.Begin(tweenTarget.gameObject, 
			                 duration, 
			                 isAction ? Vector3.Scale(mScale, scaleVector) : mScale).method = UITweener.Method.Linear;
		}

		if (!isAction) {
			isStarted = false;

			TweenScale.Begin(tweenTarget.gameObject, 
			                 duration * 0.32f, 
			                 isAction ? Vector3.Scale(mScale, scaleVector) : mScale).method = UITweener.Method.Linear;
		}
	}
}

/*
 * Once no UIAnchor remains, pins the tween's x to the current position, starts the tween and
 * removes this component.
 */
using UnityEngine;

public class arrowTweenControll : MonoBehaviour {
	
	void Update () 
	{
		if(GetComponent<UIAnchor>() == null)
		{
			TweenPosition tp = GetComponent<TweenPosition>();
			tp.from.x = transform.localPosition.x;
			tp.to.x = transform.localPosition.x;
			tp.enabled = true;
			Destroy(gameObject.GetComponent<arrowTweenControll>());
		}
	}
}

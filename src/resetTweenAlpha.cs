/*
 * Lets the TweenAlpha on this object replay in both directions. Awake saves the tween's from, to,
 * finish message and receiver. Each enable restores these and plays forward, resetting first
 * unless resetOnNextEnable(false) skipped it once. playInvertedTween plays backwards and then
 * deactivates DisableWhenFinish.
 */
using UnityEngine;

public class resetTweenAlpha : MonoBehaviour {
    public bool resetOnEnable;
    public GameObject DisableWhenFinish;
    
    private TweenAlpha TA;
    private bool _resetOnNextEnable;
    private float _from, _to;
    private string _message;
    private GameObject _receiver;

    void Awake () {
        _resetOnNextEnable = resetOnEnable;
        TA = GetComponent<TweenAlpha>();
        save();
    }

    void OnEnable () {
        if (_resetOnNextEnable)
            TA.Reset();
        _resetOnNextEnable = resetOnEnable;
        load();
        TA.Play(true);
    }

    public void resetOnNextEnable (bool flag) {
        _resetOnNextEnable = flag;
    }

    public void playInvertedTween () {
        load();
        // The finish callback is redirected to disableObject after Play, and load on the next
        // enable puts the saved callback back.
        TA.Play(false);
        TA.eventReceiver = gameObject;
        TA.callWhenFinished = "disableObject";
    }

    private void save () {
        _from = TA.from;
        _to = TA.to;
        _message = TA.callWhenFinished;
        _receiver = TA.eventReceiver;
    }

    private void load () {
        TA.from = _from;
        TA.to = _to;
        TA.callWhenFinished = _message;
        TA.eventReceiver = _receiver;
    }

    private void disableObject () {
        if (DisableWhenFinish != null) {
            NGUITools.SetActive(DisableWhenFinish, false);
        }
    }

}

/*
 * Same pattern for a TweenScale: Awake saves its vectors, finish message and receiver. Each enable
 * restores them and plays forward, after a Reset unless that was skipped once. playInvertedTween
 * runs the tween backwards and then deactivates DisableWhenFinish.
 */
using UnityEngine;

public class resetTweenScale : MonoBehaviour {
    public bool resetOnEnable;
    public GameObject DisableWhenFinish;

    private TweenScale TS;
    private bool _resetOnNextEnable;
    private Vector3 _from, _to;
    private string _message;
    private GameObject _receiver;

    void Awake () {
        _resetOnNextEnable = resetOnEnable;
        TS = GetComponent<TweenScale>();
        save();
    }

    void OnEnable () {
        if (_resetOnNextEnable)
            TS.Reset();
        // The skip lasts for one enable only; after that, the inspector setting applies again.
        _resetOnNextEnable = resetOnEnable;
        load();
        TS.Play(true);
    }

    public void resetOnNextEnable (bool flag) {
        _resetOnNextEnable = flag;
    }

    public void playInvertedTween () {
        load();
        TS.Play(false);
        TS.eventReceiver = gameObject;
        TS.callWhenFinished = "disableObject";
    }

    private void save () {
        _from = TS.from;
        _to = TS.to;
        _message = TS.callWhenFinished;
        _receiver = TS.eventReceiver;
    }

    private void load () {
        TS.from = _from;
        TS.to = _to;
        TS.callWhenFinished = _message;
        TS.eventReceiver = _receiver;
    }

    private void disableObject () {
        if (DisableWhenFinish != null) {
            NGUITools.SetActive(DisableWhenFinish, false);
        }
    }
}

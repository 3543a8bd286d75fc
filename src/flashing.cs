/*
 * Pulses this object's label colour while hints remain. OnEnable schedules enableFlashing 30
 * seconds out and then every 10 seconds. Each run tweens the colour forward over half a second,
 * then stopFlashing queues disableFlashing to play it back. OnDisable cancels both timers and
 * restores the start colour, updateTimer restarts the 30-second wait, and the shared
 * hintsCountIsEmpty flag ends the cycle.
 */
using UnityEngine;

public class flashing : MonoBehaviour {
    
    private Color _startColor, _finishColor;
    private TweenColor TC;

    void Awake () {
        _startColor = gameObject.GetComponent<UILabel>().color;
        _finishColor = new Color(0.729f, 0.729f, 0.605f);
        TC = null;
    }

    void OnEnable () {
        InvokeRepeating("enableFlashing", 30.0f, 10.0f); 
    }
    
    void OnDisable () {  
        CancelInvoke("disableFlashing");
        CancelInvoke("enableFlashing");
        if (TC != null) {
            TC.Reset();
            TC.callWhenFinished = string.Empty;
        }
        gameObject.GetComponent<UILabel>().color = _startColor;
    }
    
    public void updateTimer () {
        // Only a schedule that is still running gets restarted, so this never revives a flashing
        // cycle that ended because hints ran out.
        if ((IsInvoking("enableFlashing")) && (!globalVar.hintsCountIsEmpty)) {
            CancelInvoke("enableFlashing");
            InvokeRepeating("enableFlashing", 30.0f, 10.0f); 
        }
    }
    
    //-------------------------------------------------------------
    
    private void enableFlashing () {
        if (globalVar.hintsCountIsEmpty) {
            CancelInvoke("enableFlashing");
            return;
        }
        TC = TweenColor.Begin (gameObject, 0.5f, _finishColor);
        TC.from = _startColor;
        TC.to = _finishColor;
        TC.eventReceiver = gameObject;
        TC.callWhenFinished = "stopFlashing";
        TC.Play(true);
    }
    
    private void stopFlashing () {
        Invoke("disableFlashing", 0.5f);
        TC.callWhenFinished = string.Empty;
    }
    
    private void disableFlashing () {
        TC.Play(false);
    }
}

/*
 * Stores this object's local position in Awake or on savePosition, and loadPosition moves it back
 * there.
 */
using UnityEngine;

public class rememberLocation : MonoBehaviour {
    private Vector3 _position;

    void Awake () {
        savePosition();
    }

    public void savePosition () {
        _position = transform.localPosition;
    }

    public void loadPosition () {
        transform.localPosition = _position;
    }
	
}

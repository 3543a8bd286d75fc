/*
 * Spins this object about its local forward axis after activeRotate, while a scaleCells component
 * added in Start scales it. Once the rotation's z component falls below a tiny negative value, the
 * scaling is reversed, the spin stops and the rotation snaps back to identity.
 */
using UnityEngine;

public class mySpin : MonoBehaviour {
    private bool rotate;
    private Transform mTrans;

	void Start () {
        gameObject.AddComponent("scaleCells");
        mTrans = transform;
        rotate = false;
    }

    void Update () {
        if (rotate) {
            if (mTrans.rotation.z > -0.000001f) {
                GetComponent<scaleCells>().actionScale(true);
                transform.RotateAroundLocal(Vector3.forward, 9f * Time.deltaTime);
            }
            else if (rotate) {
                GetComponent<scaleCells>().actionScale(false);
                rotate = false;
                // Resets the rotation to the identity.
                mTrans.localRotation = Quaternion.identity;
            }
        }
    }

    public void activeRotate() {
        rotate = true;
    }
}

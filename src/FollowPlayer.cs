/*
 * Places this object at an offset from a target on every frame, then either aims it at the target
 * or copies the target's rotation.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
    [SerializeField]
    private Transform target;
    
    [SerializeField]
    private Vector3 offsetPosition;
    
    [SerializeField]
    private Space offsetPositionSpace = Space.Self;

    [SerializeField]
    private bool lookAt = true;

    // Update is called once per frame
    void Update() {
        Refresh();
    }

    public void Refresh() {
        // Without a target, it logs a warning and leaves the transform unchanged.
        if (this.target == null) {
            Debug.LogWarning("Missing target ref !", this);

            return;
        }

        // compute position
        if (this.offsetPositionSpace == Space.Self) {
            // In Self space the offset turns with the target, so an offset of (0, 2, -5) stays
            // above and behind the target whichever way it faces.
            this.transform.position = this.target.TransformPoint(this.offsetPosition);
        } else {
            this.transform.position = this.target.position + this.offsetPosition;
        }

        // compute rotation
        if (this.lookAt) {
            this.transform.LookAt(this.target);
        } else {
            this.transform.rotation = this.target.rotation;
        }
    }
}

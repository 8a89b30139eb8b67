/*
 * Spins this object about Y every frame and deactivates it on its first collision.
 */
using UnityEngine;

public class RotateAnimation : MonoBehaviour
{
    [SerializeField]
    public int rotate = 1;

    // Update is called once per frame
    void Update()
    {
        // Each frame applies two turns, one in local space and one in world space.
        this.transform.Rotate(0, rotate, 0, Space.Self);
        this.transform.Rotate(0,rotate, 0, Space.World);
    }

    void OnCollisionEnter(Collision collision) {
        this.gameObject.SetActive(false);
    }
}

using UnityEngine;

public class EnemyController : MonoBehaviour
{
    [SerializeField]
    public int HorizontalSpeed;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Negated so a positive speed moves the enemy along its local -X axis.
        Vector3 pos = new Vector3(-HorizontalSpeed, 0, 0);
        this.transform.Translate(pos * Time.deltaTime);
    }

    void OnCollisionEnter() {
        // A half turn about Y reverses that local direction after any collision.
        this.transform.Rotate(0.0f, 180, 0.0f);
    }
}

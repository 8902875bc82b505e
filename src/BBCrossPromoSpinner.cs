using UnityEngine;

public class BBCrossPromoSpinner : MonoBehaviour
{
    public Vector3 axis = Vector3.up;
    public float speed = 2.5f;

	// Use this for initialization
	void Start () {
	}
	
	
    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(axis, speed * Time.deltaTime);
    }
}

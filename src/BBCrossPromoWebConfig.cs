using UnityEngine;

/// <summary>
/// Holds prefab references only and has no behaviour of its own.
/// </summary>
public class BBCrossPromoWebConfig : MonoBehaviour
{
    public GameObject headerPrefab;
    public GameObject iconPrefab;
    public GameObject featurePrefab;
	
    // Use this for initialization
	void Start () 
    {
	}
        

	// Update is called once per frame
	void Update () 
    {
        
	}
}

using UnityEngine;

public class spawnBoundries : MonoBehaviour
{
    public GameObject barrierPrefab;
    // how wide the boundaries are
    private float thickness = 1f;
    // Start is called before the first frame update
    void Start()
    {
        //right side boundary
        GameObject boundary = Instantiate(barrierPrefab, new Vector3(transform.position.x + transform.localScale.x / 2 + thickness, transform.position.y, 1), Quaternion.identity);
        boundary.transform.localScale = new Vector3(thickness * 3, transform.localScale.y + thickness * 3);
        //left side boundary
        boundary = Instantiate(barrierPrefab, new Vector3(transform.position.x - transform.localScale.x / 2 - thickness, transform.position.y, 1), Quaternion.identity);
        boundary.transform.localScale = new Vector3(thickness * 3, transform.localScale.y + thickness * 3);
        //bottom boundary
        boundary = Instantiate(barrierPrefab, new Vector3(transform.position.x, transform.position.y - transform.localScale.y / 2 - thickness, 1), Quaternion.identity);
        boundary.transform.localScale = new Vector3(transform.localScale.x + thickness * 3, thickness * 3);
        //top boundary
        boundary = Instantiate(barrierPrefab, new Vector3(transform.position.x, transform.position.y + transform.localScale.y / 2 + thickness, 1), Quaternion.identity);
        boundary.transform.localScale = new Vector3(transform.localScale.x + thickness * 3, thickness * 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

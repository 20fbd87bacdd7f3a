using UnityEngine;
using UnityEngine.UI;

public class ShieldTextManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Text>().text = (GameObject.Find("Player").GetComponent<PlayerController>().health - 1).ToString();
    }
}

using UnityEngine;
using UnityEngine.UI;
public class AmmoTextController : MonoBehaviour
{
    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Text>().text = GameObject.Find("Player").GetComponent<PlayerController>().ammo.ToString();
    }
}

using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour
{
    public GameObject shieldTextPrice1;
    public GameObject shieldTextPrice10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateShieldPrice()
    {
        PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
        shieldTextPrice1.GetComponent<Text>().text = player.GetHealthPrice(1).ToString();
        shieldTextPrice10.GetComponent<Text>().text = player.GetHealthPrice(10).ToString();
    } 
}

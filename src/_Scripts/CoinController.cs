/*
 * A pickup that pays the player its worth. The coin value and its upgrade price are static, so
 * every coin and store button shares them; the store raises them and a scene restart resets them.
 */
using UnityEngine;

public class CoinController : Powerup
{
    public static int currentWorth = 0;
    public static int increaseWorthPrice = 0;
    /// <summary>
    /// Read from currentWorth when the coin is created, so raising the worth only changes coins
    /// spawned afterwards.
    /// </summary>
    private readonly int worth = currentWorth;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void EffectOnPickup(PlayerController player)
    {
        player.GiveMoney(worth);
    }

    public void IncreaseWorth()
    {
        currentWorth++;
        // The price starts at 0 and rises by 5 each time, so the purchases cost 0, 5, 10 and so
        // on.
        increaseWorthPrice += 5;
    }

    public void BuyIncreaseWorth()
    {
        PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
        if (player.CanBuy(increaseWorthPrice))
        {
            player.TakeMoney(increaseWorthPrice);
            IncreaseWorth();
        }
    }

    public static void ResetStaticValues()
    {
        // Static fields keep their values across scene reloads, so a restart has to clear them
        // here.
        currentWorth = 0;
        increaseWorthPrice = 0;
    }
}

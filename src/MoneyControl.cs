/*
 * Holds an amount of money and raises Change with the new value on every set, even one that leaves
 * it unchanged.
 */
using UnityEngine.Events;

[System.Serializable]
public class MoneyControl
{
    public event UnityAction<int> Change;

    private int money;
    public int Money
    {
        get { return money; }
        set
        {
            money = value;
            if (Change != null) Change(money);
        }
    }
}

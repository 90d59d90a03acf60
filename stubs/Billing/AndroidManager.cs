// Billing stand-in: the store is not rebuilt. A purchase is logged and answered unpaid. Only a
// test's own call may set answersPaid; then a purchase reports success the way every caller
// waits for it, through rullrec.inapp_success.
using UnityEngine;

public class AndroidManager
{
    public static readonly AndroidManager Instance = new AndroidManager();

    public bool answersPaid;

    public void Buy(string product)
    {
        Debug.Log("Buy " + product + (answersPaid ? ": paid" : ": unpaid"));
        if (answersPaid)
            rullrec.inapp_success = true;
    }
}

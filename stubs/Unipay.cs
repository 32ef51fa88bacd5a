// Stand-in for the payment SDK: it answers on the next frame, as the SDK does, and the answer is
// "not paid". Only a test's own call sets paid; nothing in the program does.
using UnityEngine;

public class Unipay
{
    static Unipay instance;
    public static RingButton ring;
    public static bool paid;

    public static Unipay getInstance()
    {
        if (instance == null)
        {
            instance = new Unipay();
        }
        return instance;
    }

    public void callToPay(string payType, string product) => new GameObject("Unipay").AddComponent<UnipayAnswer>();
}

public class UnipayAnswer : MonoBehaviour
{
    void Start()
    {
        if (Unipay.paid)
        {
            Unipay.ring.GetRing();
        }
        else
        {
            Unipay.ring.PayFailed();
        }
        Destroy(gameObject);
    }
}

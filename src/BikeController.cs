using UnityEngine;

public class BikeController : MonoBehaviour
{
    public static BikeController instance;
    public static int score; //score of the current ride
    public static int coinsCollected; //coins collected in the current level
    public GameObject characterRagdoll; //rider's ragdoll shown when the bike crashes

    void Awake()
    {
        instance = this;
    }
}

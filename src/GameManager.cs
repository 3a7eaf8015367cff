using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    void Awake()
    {
        instance = this;
    }

    /*
    * GenrateNewBike() - puts the crashed bike back at the new bike position
    * */
    public void GenrateNewBike()
    {
        BikeController.instance.transform.localPosition = UIManager.instance.newBikePos;
    }
}

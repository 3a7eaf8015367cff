using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public static LevelComplete instance;
    public GameObject[] stars; //three stars, each with a child holding a TweenScale
    public UILabel score; //score counted up on the level complete panel

    void Awake()
    {
        instance = this;
    }
}

using UnityEngine;

public class LevelEditor : MonoBehaviour
{
    public GameObject levelLock; //lock shown over the level button while the level is locked
}
